// Stand-in for the DragonBones Unity runtime: an armature component whose animation records what it
// was asked to play; nothing is drawn.
using UnityEngine;

namespace DragonBones
{
    public class Animation
    {
        public string lastAnimationName { get; private set; }
        public void Play(string animationName, int playTimes = -1) { lastAnimationName = animationName; }
    }

    public class UnityArmatureComponent : Behaviour
    {
        public Animation animation = new Animation();
    }
}
