/*
 * Stores a level number and its star count as two unchecked int properties with no link between
 * them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
    


// 記錄玩家破關紀錄
namespace ServerData{
    /// <summary>
    /// Both fields start at zero until their setters are called.
    /// </summary>
    public class LevelData{

        // 關卡
        private int level;

        // 星星紀錄
        private int star;

        // 關卡
        public int Level{
            get {
                return level;
            }
            set {
                level = value; 
            }
        }

        // 星星紀錄
        public int Star{
            get {
                return star;
            }
            set {
                star = value; 
            }
        }
    }
}// end namespace
