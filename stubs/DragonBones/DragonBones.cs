// Stand-in for the DragonBones Unity runtime: an armature component whose animation plays nothing.
using UnityEngine;

namespace DragonBones
{
    public class Animation
    {
        public void Play(string animationName, int playTimes = -1) { }
    }

    public class UnityArmatureComponent : Behaviour
    {
        public Animation animation = new Animation();
    }
}
