/*
 * These tests press shop buttons and check money, the unit boxes and the confirm dialog. The
 * prices traced below are: rabbit 30, cat 40, pig 60, sword 40, sledgehammer 60, cleaver 20,
 * bucket 30 and wreath 40. Selling returns 75% with the fraction dropped.
 */
using UnityEngine;
using Xunit;

public class 测试_商店 : 场景测试
{
    [Fact]
    public void 买动物_钱不够不开确认框_买到的放进第一个有空位的框()
    {
        // 29 is one short of the rabbit's 30, so pressing the item doesn't open the confirm box.
        商店.属性_金钱 = 29;
        商店.按下_商店列表_动物(场景.商店_动物[类型_动物.兔子]);
        Assert.False(商店.购买确认_文字框.gameObject.activeSelf);

        // 26 rabbits × 30 = 780 uses up all the money. The first box holds 25, so the 26th goes
        // into box 2.
        商店.属性_金钱 = 30 * 26;
        for (int i = 0; i < 26; i++)
        {
            买动物(类型_动物.兔子);
        }
        Assert.Equal(0, 商店.属性_金钱);
        Assert.Equal(25, 商店.UI_单位框1.childCount);
        Assert.Equal(1, 商店.UI_单位框2.childCount);
        Data_商店列表_玩家单位 单位 = Program.单位列表()[25];
        Assert.Equal((类型_动物.兔子, 类型_武器.棍子, 类型_防具.无), (单位.单位_类型, 单位.单位_武器, 单位.单位_防具));
    }

    [Fact]
    public void 买武器_大型武器只给能拿的动物_旧武器退75成()
    {
        商店.属性_金钱 = 1000;
        Data_商店列表_玩家单位 兔子 = 买动物(类型_动物.兔子);
        Data_商店列表_玩家单位 猪 = 买动物(类型_动物.猪);
        兔子.点击();
        // A rabbit can't hold the sledgehammer, so no confirm box opens for it.
        商店.按下_商店列表_武器(场景.商店_武器[类型_武器.大锤]);
        Assert.False(商店.购买确认_文字框.gameObject.activeSelf);

        买(兔子, 类型_武器.剑);
        买(猪, 类型_武器.大锤);
        Assert.Equal(1000 - 30 - 60 - 40 - 60, 商店.属性_金钱);
        买(猪, 类型_武器.菜刀);
        Assert.Equal(类型_武器.菜刀, 猪.单位_武器);
        // The cleaver costs 20, and 45 is 75% of the sledgehammer's 60.
        Assert.Equal(1000 - 30 - 60 - 40 - 60 - 20 + 45, 商店.属性_金钱);
    }

    [Fact]
    public void 买防具_换防具时退旧的()
    {
        商店.属性_金钱 = 200;
        Data_商店列表_玩家单位 兔子 = 买动物(类型_动物.兔子);
        买(兔子, 类型_武器.棍子, 类型_防具.水桶);
        Assert.Equal((类型_防具.水桶, 140), (兔子.单位_防具, 商店.属性_金钱));
        买(兔子, 类型_武器.棍子, 类型_防具.花环);
        // The bucket cost 30 (200 − 30 − 30 = 140). Its refund, 75% of 30 = 22.5, is cut to 22.
        Assert.Equal((类型_防具.花环, 140 - 40 + 22), (兔子.单位_防具, 商店.属性_金钱));
    }

    [Fact]
    public void 出售_最后一个单位不卖_武器变回棍子_防具卸下()
    {
        商店.属性_金钱 = 200;
        Data_商店列表_玩家单位 兔子 = 买动物(类型_动物.兔子);
        买(兔子, 类型_武器.剑, 类型_防具.水桶);
        商店.按下_商店列表_出售动物();
        // The only unit can't be sold, so no confirm box opens.
        Assert.False(商店.购买确认_文字框.gameObject.activeSelf);

        商店.按下_商店列表_出售武器();
        商店.按下_购买确认_确认();
        商店.按下_商店列表_出售防具();
        商店.按下_购买确认_确认();
        帧();
        Assert.Equal((类型_武器.棍子, 类型_防具.无), (兔子.单位_武器, 兔子.单位_防具));
        // The sword returns 30 (75% of 40) and the bucket returns 22.
        Assert.Equal(200 - 30 - 40 - 30 + 30 + 22, 商店.属性_金钱);
        Assert.Equal(0, 兔子.UI_防具.color.a);

        Data_商店列表_玩家单位 猫咪 = 买动物(类型_动物.猫咪);
        买(猫咪, 类型_武器.剑);
        商店.按下_商店列表_出售动物();
        // The prompt shows sale values: 30 for a cat bought at 40, and 30 for the sword.
        Assert.Equal("要出售 猫咪(30) 吗? 以及 剑(30)", 商店.UI_文字_购买提示_介绍.text);
        商店.按下_购买确认_确认();
        帧();
        Assert.Equal(new[] { 兔子 }, Program.单位列表());
        // 152 is the money left from the first part. The cat and the sword cost 40 each, and
        // selling both returns 60.
        Assert.Equal(152 - 40 - 40 + 60, 商店.属性_金钱);
    }

    [Fact]
    public void 选中单位换队伍_满了不换_再点取消选中()
    {
        商店.属性_金钱 = 30 * 26;
        for (int i = 0; i < 26; i++)
        {
            买动物(类型_动物.兔子);
        }
        Data_商店列表_玩家单位 单位 = Program.单位列表()[25];
        单位.点击();
        // Box 1 already holds 25 units, so the move is refused and box 2 keeps its unit.
        商店.动物队伍添加(1);
        Assert.Equal(1, 商店.UI_单位框2.childCount);
        商店.动物队伍添加(3);
        Assert.Equal((0, 1), (商店.UI_单位框2.childCount, 商店.UI_单位框3.childCount));
        单位.点击();
        Assert.Null(商店.单位_选中单位);
    }

    [Fact]
    public void 取消_关掉确认框什么也不买()
    {
        商店.按下_商店列表_动物(场景.商店_动物[类型_动物.马]);
        商店.按下_购买确认_取消();
        帧();
        Assert.False(商店.购买确认_文字框.gameObject.activeSelf);
        // A freshly loaded scene starts with 200 money.
        Assert.Equal(200, 商店.属性_金钱);
        Assert.Empty(Program.单位列表());
    }

    [Fact]
    public void 商店列表显示价格和图标_遮罩跟着选中单位_金钱和波数文字()
    {
        Data_商店列表_武器 剑 = 场景.商店_武器[类型_武器.剑];
        Assert.Equal(("40", 剑.属性_图标), (剑.UI_价格.text, 剑.UI_图标.sprite));
        Data_商店列表_玩家单位 兔子 = 买动物(类型_动物.兔子);
        Data_商店列表_玩家单位 猫咪 = 买动物(类型_动物.猫咪);
        Assert.Equal(场景.商店_动物[类型_动物.猫咪].属性_图标, 猫咪.UI_图标.sprite);
        // 200 − 30 for the rabbit − 40 for the cat = 130.
        Assert.Equal(("130", "第 1 波"), (商店.UI_文字_金钱显示.text, 商店.UI_文字_波数显示.text));
        兔子.点击();
        帧();
        Assert.True(兔子.UI_选择遮罩.gameObject.activeSelf);
        猫咪.点击();
        帧();
        Assert.False(兔子.UI_选择遮罩.gameObject.activeSelf);
        Assert.True(猫咪.UI_选择遮罩.gameObject.activeSelf);
    }
}
