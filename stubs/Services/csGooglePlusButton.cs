// Stand-in for the sign-in service's share button: prints what it was asked.
using System;

public class csGooglePlusButton
{
	public static readonly csGooglePlusButton Inst = new csGooglePlusButton();

	public void ShowBtn() { Console.WriteLine("sign-in: show button"); }
}
