/*
 * Holds one record of unlock and ownership state as six independent properties, each a plain get
 * and set over a private field. Setting one never touches another, so keeping Is_lock, Lock_prog
 * and Is_get consistent is left to whoever assigns them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
    


// 記錄玩家破關紀錄
namespace ServerData{
    /// <summary>
    /// Only the implicit parameterless constructor exists, so a new instance has false flags, zero
    /// numbers and null strings until set.
    /// </summary>
    public class BossData{

        // 解鎖
        private bool is_lock;

        // 解鎖關卡
        private int lock_level;
        
        // 編號
        private string id;

        // 解鎖意圖
        private string lock_type;

        // 解鎖進度
        private int lock_prog;

        // 是否取得
        private bool is_get;

        // 解鎖
        public bool Is_lock{
            get {
                return is_lock;
            }
            set {
                is_lock = value; 
            }
        }

        // 解鎖關卡
        public int Lock_level{
            get {
                return lock_level;
            }
            set {
                lock_level = value; 
            }
        }

        // 編號
        public string Id{
            get {
                return id;
            }
            set {
                id = value; 
            }
        }

        // 解鎖意圖
        public string Lock_type{
            get {
                return lock_type;
            }
            set {
                lock_type = value; 
            }
        }

        // 解鎖進度
        public int Lock_prog{
            get {
                return lock_prog;
            }
            set {
                // Accepts any int, negative or beyond a goal, with no clamping.
                lock_prog = value; 
            }
        }

        // 是否取得
        public bool Is_get{
            get {
                return is_get;
            }
            set {
                is_get = value; 
            }
        }
    }
}// end namespace
