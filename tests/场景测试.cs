using UnityEngine;
using Xunit;

// 引擎是静态的: 测试不并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 每个测试先像示例那样加载场景, 再像按钮那样调用
public abstract class 场景测试
{
    protected static Data_商店 商店 => 场景.物体_商店;

    protected 场景测试()
    {
        场景.加载();
    }

    protected static void 帧() => Engine.Frame();

    protected static Data_商店列表_玩家单位 买动物(类型_动物 动物)
    {
        商店.按下_商店列表_动物(场景.商店_动物[动物]);
        商店.按下_购买确认_确认();
        帧();
        return Program.单位列表()[^1];
    }

    //选中单位, 买武器或防具
    protected static void 买(Data_商店列表_玩家单位 单位, 类型_武器 武器, 类型_防具 防具 = 类型_防具.无)
    {
        if (商店.单位_选中单位 != 单位)
        {
            单位.点击();
        }
        if (武器 != 类型_武器.棍子)
        {
            商店.按下_商店列表_武器(场景.商店_武器[武器]);
            商店.按下_购买确认_确认();
        }
        if (防具 != 类型_防具.无)
        {
            商店.按下_商店列表_防具(场景.商店_防具[防具]);
            商店.按下_购买确认_确认();
        }
        帧();
    }
}
