/*
 * Holds the operator choices the filter dialogs offer for list, numeric and text properties. Each
 * choice is an ObjectBase that pairs a display name with a FilterComparer. Each instance builds
 * its own lists.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// The operators the Beidou filter dialogs offer for each OperatorType: a Name shown to the
    /// user and the FilterComparer it stands for as Value.
    /// </summary>
    public class BeidouOperatorTypeCollection
    {
        public BeidouOperatorTypeCollection()
        {
            // For properties chosen from a fixed value list, only equality and inequality are
            // offered.
            this.ListProperty = new List<ObjectBase>
            {
                new ObjectBase("等于", FilterComparer.Equal),
                new ObjectBase("不等于", FilterComparer.NotEqual)
            };
            // Numeric properties get equality, inequality and the four ordering comparers.
            this.NumericProperty = new List<ObjectBase>
            {
                new ObjectBase("等于", FilterComparer.Equal),
                new ObjectBase("不等于", FilterComparer.NotEqual),
                new ObjectBase("大于", FilterComparer.Bigger),
                new ObjectBase("大于等于", FilterComparer.BiggerEqual),
                new ObjectBase("小于", FilterComparer.Less),
                new ObjectBase("小于等于", FilterComparer.LessEqual)
            };
            // Text properties offer substring match (MiddleLike) and its negation (NotLike) ahead
            // of exact equality.
            this.TextProperty = new List<ObjectBase>
            {
                new ObjectBase("包含", FilterComparer.MiddleLike),
                new ObjectBase("不包含", FilterComparer.NotLike),
                new ObjectBase("等于", FilterComparer.Equal),
                new ObjectBase("不等于", FilterComparer.NotEqual)
            };
        }

        public List<ObjectBase> ListProperty { get; private set; }

        public List<ObjectBase> NumericProperty { get; private set; }

        public List<ObjectBase> TextProperty { get; private set; }
    }
}
