/*
 * Makes a particle effect play once and then deactivates its object, using a callback stop action
 * so Unity calls OnParticleSystemStopped when it ends.
 */
using UnityEngine;

public class roleEffect : MonoBehaviour
{
    void Start(){
        ParticleSystem p = GetComponent<ParticleSystem>();
        var main = p.main;
        main.loop = false;
        main.stopAction = ParticleSystemStopAction.Callback;
    }

    private void OnParticleSystemStopped()
    {

        this.gameObject.SetActive(false);
    }
}
