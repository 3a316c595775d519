/*
 * Eagerly created singleton with a private constructor and no other members.
 */
using UnityEngine;

public class EffectModel
{
    EffectModel() { }
    public static EffectModel Instance
    {
        get
        {
            return instance;
        }
    }

    //使用第二种方法生成Singleton唯一对象  
    private static readonly EffectModel instance = new EffectModel();

}
