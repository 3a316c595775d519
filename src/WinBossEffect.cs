/*
 * Drives a boss's attack animation and particle effect by boss id, using DOTween value tweens
 * purely as timers. init records the id and hides the particle for ids that use a timed effect.
 * PlayAni then plays the Attack state and, for those ids, shows the particle after a delay; for
 * some ids it hides it again afterwards.
 */
using DG.Tweening;
using UnityEngine;

public class WinBossEffect : MonoBehaviour
{
    public ParticleSystem particle;
    int index;
    public void init(int id)
    {
        Debug.Log("进入初始化");
        index = id;
        // These ids leave the particle in its current state. Every other id starts with it hidden
        // until PlayAni reveals it.
        if(index == 5003||index == 4001||index ==4002|| index == 4003||index ==4004||index ==4005 || index == 5004)
        {
            return;
        }
        particle.Stop();
        particle.gameObject.SetActive(false);

    }








    public void PlayAni()
    {

        if(index != 5003)
        {
            gameObject.GetComponent<Animator>().Play("Attack");
        }
        if (index == 4001 || index ==4002|| index ==4003 || index ==4004 || index ==4005 || index == 5004)
        {
            
            return;
        }
        else if(index == 5005 || index == 5006)
        {
            // The delay is 0.2 s for 5005 and 0.8 s for 5006. The particle is then restarted and
            // left visible, unless the object was deactivated in the meantime.
            float time = 0;
            if(index== 5006)
            {
                time = 0.8f;
            }
            else if(index == 5005)
            {
                time = 0.2f;
            }
            int number = 0;
            DOTween.To(() => number, x => number = x, 3, time).OnComplete(() => {
                if(gameObject.activeSelf == false)
                {
                    return;
                }
                particle.gameObject.SetActive(true);
                particle.Stop();
                particle.Play();
            });
            
        }else
        {
            float time = 0;
            float time2 = 0;
            // Show delay and visible time are 1.2 s and 1 s for 5001, 0.3 s each for 5002, and 0 s
            // and 0.5 s for 5003. Any other id uses 0 for both.
            if (index == 5001)
            {
                time = 1.2f;
                time2 = 1f;
            }
            else if (index == 5002)
            {
                time = 0.3f;
                time2 = 0.3f;
            }
            else if (index == 5003)
            {
                time = 0;
                time2 = 0.5f;
            }


            float number = 0f;
            float number2 = 0f;
            DOTween.To(() => number, x => number = x, 3.5f, time).OnComplete(() => {
                particle.gameObject.SetActive(true);
                particle.Stop();
                particle.Play();
                DOTween.To(() => number2, x => number2 = x, 3.5f, time2).OnComplete(() => {
                    if (gameObject.activeSelf == false)
                    {
                        return;
                    }
                    particle.Stop();
                    particle.gameObject.SetActive(false);
                });
            });
        }
    }
}
