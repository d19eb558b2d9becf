/*
 * Enumerations of animal, weapon and armor kinds, each starting with 无 as its default zero value.
 */
using UnityEngine;

public enum 类型_动物
{
    无,
    兔子,
    绵羊,
    猫咪,
    乌龟,
    猪,
    黑豹,
    马

}
public enum 类型_武器
{
    无,
    棍子,
    菜刀,
    大锤,
    石头,
    剑,
    手枪,
    竹竿,
    木盾,
    步枪,
    草叉,
    巨斧,
    钢爪,
    火箭筒,
    机枪,
    胡萝卜,
    飞镖,

}
public enum 类型_防具
{
    无,
    水桶,
    花环,
    牛仔帽
}
