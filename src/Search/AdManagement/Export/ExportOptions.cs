using System;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.Export
{
    [Flags]
    public enum ExportOptions
    {
        /// <summary>
        /// With [Flags], HasFlag(UnKnown) is true for every value, because a zero mask always
        /// matches.
        /// </summary>
        UnKnown = 0,

        /// <summary>
        /// 账户信息
        /// </summary>
        AccountInformation,

        /// <summary>
        /// 账户绩效
        /// </summary>
        AccountPerformance,

        /// <summary>
        /// AccountInformation and AccountPerformance take 1 and 2 implicitly, so together with the
        /// explicit members every option is a separate bit. Example: Structure | HasKeyword =
        /// 0x210.
        /// </summary>
        ExtendInfo = 0x04,

        /// <summary>
        /// 选中新建消费的对象数目
        /// </summary>
        ChildrenNumber = 0x08,

        /// <summary>
        /// 是否保存结构
        /// </summary>
        Structure = 0x10,

        /// <summary>
        /// 保存属性字段
        /// </summary>
        HasProperty = 0x20,

        /// <summary>
        /// 保存概况数据
        /// </summary>
        Summary = 0x40,

        /// <summary>
        /// 按天保存
        /// </summary>
        EveryDays = 0x80,

        /// <summary>
        /// 账户消费监控
        /// </summary>
        AccountMonitor = 0x100,

        /// <summary>
        /// 是否包含关键词
        /// </summary>
        HasKeyword = 0x200,

        /// <summary>
        /// 是否含有绩效的相关数据
        /// </summary>
        HasStatistics = 0x400,

        /// <summary>
        /// 是否导出KR当前推广结果
        /// </summary>
        KRKeyword = 0x800,

        /// <summary>
        /// 是否导出KRG预估结果
        /// </summary>
        KRGKeyword = 0x1000,

     }
}
