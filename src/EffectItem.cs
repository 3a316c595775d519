/*
 * Hands a finished particle effect back to NodePool: Start turns off looping and sets the stop
 * action to Callback so Unity calls OnParticleSystemStopped, which pools the object under the name
 * set by init.
 */
using UnityEngine;


public class EffectItem:MonoBehaviour
{
    private string effectName = "";

    private void Start()
    {
        var main = GetComponent<ParticleSystem>().main;
        main.loop = false;
        main.stopAction = ParticleSystemStopAction.Callback; //粒子特效停止时会触发回调
    }
    public void init(string objName) {
        effectName = objName;
    }

    // 粒子停止时，自动调用这个方法
    void OnParticleSystemStopped()
    {
        NodePool.instance.putObj(effectName, gameObject);
    }
}
