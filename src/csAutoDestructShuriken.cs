/*
 * Every half second, deactivates the GameObject once its particle system, children included, is no
 * longer alive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(ParticleSystem))]
public class csAutoDestructShuriken : MonoBehaviour
{
    private ParticleSystem ps;

    private void OnEnable()
    {
        // Deactivating the object halts this coroutine, so each re-enable starts a fresh polling
        // loop.
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        if (ps == null)
            ps = GetComponent<ParticleSystem>();

        while (ps != null)
        {
            yield return new WaitForSeconds(0.5f);
            if (!ps.IsAlive(true))
            {
                gameObject.SetActive(false);
            }
        }
    }
}
