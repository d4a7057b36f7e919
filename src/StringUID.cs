/// <summary>
/// Names of the strings in Resources/Text/StringDictionary; each element of the table is named after one.
/// </summary>
public enum StringUID
{
	BUY,
	GACHA,
	MODE_JUMP,
	MODE_ZIGZAG,
	MODE_STEP_BACK,
	MEMORY,
	CIRCLE,
	JUMP,
	RUN,
	LEFTWARD,
	RIGHTWARD,
	HOLD_TO_BACK,
	RELEASE_TO_BACK
}
