using UnityEngine;
using AOT;

/// <summary>
/// 广告种类
/// </summary>
public enum ADSort
{
    /// <summary>
    /// 横幅
    /// </summary>
    BANNER = 0,
    /// <summary>
    /// 插屏
    /// </summary>
    IMAGE = 1,
    /// <summary>
    /// 奖励视频
    /// </summary>
    REWARD = 2,
    /// <summary>
    /// 全屏视频
    /// </summary>
    FULLSCREENVIDEO = 3,
}

public enum ADType
{
    /// <summary>
    /// 普通1
    /// </summary>
    NORMAL_1 = 0,

    /// <summary>
    /// 普通2
    /// </summary>
    NORMAL_2 = 1,

    /// <summary>
    /// 原生1
    /// </summary>
    NATIVE_1 = 2,

    /// <summary>
    /// 原生2
    /// </summary>
    NATIVE_2 = 3,

    /// <summary>
    /// 原生多图
    /// </summary>
    NATIVE_MUL = 4,

    /// <summary>
    /// 横幅
    /// </summary>
    BANNER = 5,

    /// <summary>
    /// 横幅原生
    /// </summary>
    BANNER_NATIVE = 6,

    /// <summary>
    /// 横幅模板
    /// </summary>
    BANNER_TEMPLET = 7,

    /// <summary>
    /// 激励广告
    /// </summary>
    REWARD = 8,

    /// <summary>
    /// 全屏视频
    /// </summary>
    FULLSCREENVIDEO = 9,
}

public enum SDKType
{
    NORMAL = 0,
    DEMO = 1,
    AD = 2
}
