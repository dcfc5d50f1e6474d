/*
 * Manages column filters, one per column condition ID and SEM object type, each stamped with
 * CurrentType when it is set. BuildDlg pops up an editor control chosen by the column's value
 * type. It shows a warning control instead when a new column would go past MaxNumber filters for
 * the current type. Set stores the filter or removes it, depending on whether it has conditions,
 * and then calls OnFilterSet. GetFilterName builds a readable label for each filter from its
 * column name, operator and values. HasFilter and ClearSpecialColumnFilter query and remove
 * entries in the same collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.Properties;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    public class ColumnFilterService : FilterServiceBase
    {
        /// <summary>
        /// Limit on column filters per object type. Once this many exist, IsColumnFilterEnable
        /// refuses new columns.
        /// </summary>
        private const int MaxNumber = 8;
        public ColumnFilterService()
            : base(FilterType.ColumnFilter)
        {
        }

        public override void Set(Filter filter)
        {
            // Overwrites the caller's ObjectType with CurrentType, so the filter is keyed by its
            // ID and the current type.
            filter.ObjectType = this.CurrentType;
            // 如果条件为空或没有条件，则移出列筛选器
            if (filter.Conditions == null || filter.Conditions.Count() == 0)
                this._collection.RemoveColumnFilter(filter);
            else // 否则设置列筛选器
            {
                // AddColumnFilter first removes any entry with the same ID and object type, so
                // each column keeps a single filter.
                this._collection.AddColumnFilter(filter);
            }

            // false is passed whether the filter was stored or removed.
            OnFilterSet(false);
        }

        /// <summary>
        /// 获取条件名称列表
        /// </summary>
        /// <param name="type">对象类型</param>
        /// <returns>条件名称</returns>
        public override Dictionary<string, Filter> GetFilterName(SEMObjectType type)
        {
            // Keys are display labels, and Dictionary.Add throws if two filters produce the same
            // label.
            var names = new Dictionary<string, Filter>();

            // Only filters stamped with the requested type are labelled.
            var filters = this._collection.GetFilters(type);
            
                // 如果没有条件，则返回空 名称口
            if (filters == null || filters.Count() == 0)
                return names;
            foreach (var filter in filters)
            {
                // 获取当前条件
                var condition = BeidouColumnFilterUtil.GetConditionObject(filter.ID);

                // 获取第一个条件Condition Object
                var co = filter.Conditions.FirstOrDefault();

                // 获取筛选器的一个Value拼接的字符串
                string valueStr = string.Empty;

                // 获取筛选名称：列名：操作符 值_值...
                // eg：展现 等于 20120710-20120910
                string namevalue = string.Empty;
                // 获取用于显示的操作符
                string operatorStr = string.Empty;

                // 如果用户已经修改了条件名称，则直接添加
                if (!string.IsNullOrEmpty(filter.Name))
                    names.Add(filter.Name, filter);
                else
                {
                    // 如果是枚举型
                    if (condition.AttributeObject.OperatorType == OperatorType.ListProperty)
                    {
                        // 获取枚举值list
                        var cos = (co.Value as IEnumerable<object>);

                        // 根据值类型，获取Collection
                        var coll = BeidouColumnFilterUtil.GetCollectionByValueType(condition.ValueObject.ValueType);

                        // 循环Collection
                        if (string.IsNullOrEmpty(valueStr))
                            foreach (ObjectBase item in coll)
                            {
                                // 如果当前条件中包含此value
                                if (cos.Contains(item.Value.ToString()))
                                {
                                    // 将Name拼接起来
                                    valueStr += item.Name + SR.ColumnFilter_Signal_Comma;
                                }
                            }

                        // 去除最后的逗号
                        if (valueStr.EndsWith(SR.ColumnFilter_Signal_Comma))
                            valueStr = valueStr.Remove(valueStr.Length - 1);
                    }
                    // 如果是数字类型的
                    else if (condition.AttributeObject.OperatorType == OperatorType.NumericProperty)
                    {
                        // 获取百分比类型
                        if (condition.ValueObject.ValueType == ValueObjectType.Percent)
                        {
                            // Percent values are stored as fractions, so 0.25 becomes "25%". The
                            // value must be a boxed double for the cast.
                            var valueInt = (double)co.Value * 100;
                            valueStr = valueInt.ToString() + "%";
                            // 如果没有第二个值
                            if (filter.Conditions.Count() == 1)
                            {
                                // A single condition puts its operator name and a space in front
                                // of the value.
                                operatorStr = BeidouColumnFilterUtil.GetOperatorByFilterComparer(condition, co.Operator).Name + " ";
                            }
                            else
                            {
                                // A second condition is the upper bound, and the label becomes a
                                // range with no operator: 0.25 and 0.5 give "25%-50%".
                                var upperCondition = filter.Conditions.ElementAt(1);
                                valueStr += "-" + ((double)upperCondition.Value * 100).ToString() + "%";
                            }
                        }
                        else
                        {
                            // Other numbers print as stored. Two conditions give a range such as
                            // "5-10"; one gives the operator followed by the value.
                            valueStr = co.Value.ToString();
                            // 如果没有第二个值
                            if (filter.Conditions.Count() == 1)
                            {
                                operatorStr = BeidouColumnFilterUtil.GetOperatorByFilterComparer(condition, co.Operator).Name + " ";
                            }
                            else
                            {
                                var upperCondition = filter.Conditions.ElementAt(1);
                                valueStr += "-" + upperCondition.Value.ToString();
                            }
                        }

                    }
                    // 如果是文本类型的
                    else
                    {
                            // Text filters show the operator, then the value with each CRLF line
                            // break replaced by the comma separator, so two lines a and b read as
                            // a, separator, b.
                            operatorStr = BeidouColumnFilterUtil.GetOperatorByFilterComparer(condition, co.Operator).Name + " ";
                            valueStr = co.Value.ToString().Replace("\r\n", SR.ColumnFilter_Signal_Comma);
                    }

                    // The label is the column name and colon, then the operator (empty for ranges
                    // and list values), then the values.
                    namevalue = GetColumnFilterNameValue(condition) + operatorStr + valueStr;

                    // 添加此Name
                    names.Add(namevalue, filter);
                }
            }

            return names;
        }
        /// <summary>
        /// Column-name part of every generated label, followed by the colon resource.
        /// </summary>
        private string GetColumnFilterNameValue(BeidouConditionObject condition)
        {
            return condition.FieldObject.ColumnName + SR.ColumnFilter_Signal_Colon;
        }

        public override bool HasFilter(SEMObjectType type)
        {
            var hasFilter = false;
            // True when the type's filters contribute at least one condition. Filters with empty
            // condition lists do not count.
            var conditions = this._collection.GetConditions(type);
            if (conditions != null && conditions.Count() != 0)
                hasFilter = true;

            return hasFilter;
        }

        /// <summary>
        /// 清除指定的列筛选器
        /// </summary>
        /// <param name="index">索引值</param>
        /// <param name="isNotify">是否发送消息</param>
        public void ClearSpecialColumnFilter(int index, bool isNotify)
        {
            // 清除指定的列筛选
            this._collection.Remove(index, CurrentType);
            // The index goes to the collection as a filter ID together with CurrentType, and
            // isNotify is forwarded to OnFilterSet.
            OnFilterSet(isNotify);
        }

        /// <summary>
        /// 列筛选器是否可用
        /// </summary>
        /// <returns>如果超过8，则不可以再次添加</returns>
        private bool IsColumnFilterEnable()
        {
            // Counts filters of the current type: with 7 it returns true, and with 8 (MaxNumber)
            // it returns false.
            var filters = this._collection.GetFilters(this.CurrentType);
            // 判断是否有超出最大数量
            if (filters != null && filters.Count() >= MaxNumber)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Expects a Rectangle and a BeidouConditionObject. Another argument count, or a second
        /// argument that is not a condition, opens nothing. Unboxing the Rectangle throws if the
        /// first argument is something else.
        /// </summary>
        public override void BuildDlg(object[] args)
        {
            // 条件判断，输入参数
            if (args.Length != 2)
            {
                return;
            }
            Rectangle rect = (Rectangle)args[0];
            BeidouColunmnFilterControlBase control = null;

            #region 对话框构建
            // 根据对象类型获取条件
            // 和 现有无条件数
            BeidouConditionObject condition = args[1] as BeidouConditionObject;
            if (condition == null)
                return;
            // These are the existing conditions for this column and type. A column that already
            // has them can be edited whatever the limit.
            var columnConditions = this._collection.GetConditions(CurrentType, condition.ID);
            if (columnConditions == null || columnConditions.Count() == 0)
            {
                // Only a column with no filter yet is held to the limit, and then it gets the
                // warning control instead of an editor.
                if (!this.IsColumnFilterEnable())
                {
                    control = new BeidouColumnFilterWarningControl();
                }
            }

            if (control == null)
            {
                // The editor is prefilled with the column's existing conditions, which may be an
                // empty list.
                control = this.CreateColumnFilterControl(condition, columnConditions);
            }
            #endregion
            // 弹出筛选器窗口
            PopupMenuTool.CreatePopup(control, new Rectangle(new Point(rect.Left + 2, rect.Top), rect.Size),
                PopupLocation.Bottom,
                PopupAlignment.Right,
                Color.FromArgb(255, 126, 174, 213));
        }

        /// <summary>
        /// 开始搜索
        /// </summary>
        public override void Search(object[] args)
        {
            // 转发消息
            OnFilterSet(false);
        }

        /// <summary>
        /// 创建列筛选器的UserControl
        /// </summary>
        /// <param name="condtion">条件</param>
        /// <param name="existColumnConditions">已有的列条件</param>
        /// <returns>返回用户控件</returns>
        private BeidouColunmnFilterControlBase CreateColumnFilterControl(BeidouConditionObject condtion, IEnumerable<ConditionObject> existColumnConditions)
        {
            // The condition ID is passed to each control as its type argument.
            int type = condtion.ID;
            // The value type picks the editor: the listed status and category types get the enum
            // control, Currency the double control, Int the number control and Percent the percent
            // control. Text and any unlisted type get the text control.
            switch (condtion.ValueObject.ValueType)
            {
                // 文本
                case ValueObjectType.Text:
                    return new BeidouColumnFilterTextControl(condtion, type, existColumnConditions,
                                                                    CurrentType);
                // 枚举
                case ValueObjectType.EditingStatus:
                case ValueObjectType.ValidationStatus:
                case ValueObjectType.Paused:
                case ValueObjectType.CampaignStatus:
                case ValueObjectType.CampaignSchedule:
                case ValueObjectType.CampaignDevice:
                case ValueObjectType.CampaignMobileDevice:
                case ValueObjectType.AdGroupStatus:
                case ValueObjectType.AdGroupTargetRangeType:
                case ValueObjectType.AdGroupTargetType:
                case ValueObjectType.AdGroupDisplayType:
                case ValueObjectType.AdGroupExcludeGenderType:
                case ValueObjectType.AdGroupExcludeGenderType_Advanced:
                case ValueObjectType.AdGroupInterest:
                case ValueObjectType.AdGroupRegion:
                case ValueObjectType.CreativeStatus:
                case ValueObjectType.QTWordDisplayStatus:
                case ValueObjectType.ImageCreativeSize:
                case ValueObjectType.WordCreativeImg:
                    return new BeidouColumnFilterEnumControl(condtion, type, existColumnConditions, CurrentType);
                // 双浮点数
                case ValueObjectType.Currency:
                    return new BeidouColumnFilterDoubleControl(condtion, type, existColumnConditions,
                        CurrentType);
                // 数字
                case ValueObjectType.Int:
                    return new BeidouColumnFilterNumberControl(condtion, type, existColumnConditions, CurrentType);
                // 百分比
                case ValueObjectType.Percent:
                    return new BeidouColumnFilterPercentControl(condtion, type, existColumnConditions,
                                                                       CurrentType);
                default:
                    return new BeidouColumnFilterTextControl(condtion, type, existColumnConditions,
                                                                    CurrentType);
            }
        }
    }
}
