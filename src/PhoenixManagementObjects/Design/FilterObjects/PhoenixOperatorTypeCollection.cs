/*
 * Builds the operator choices for the three kinds of filter field. List fields get equality only,
 * numeric fields add the four ordering comparisons, and text fields put contains and not-contains
 * before equality. The constructor builds the lists once; after SubscribeCultureChangedEvent, each
 * language change rebuilds all three.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    /// <summary>
    /// The operators the Phoenix filter dialogs offer for each OperatorType: a Name shown to the
    /// user and the FilterComparer it stands for as Value. A language change rebuilds the lists.
    /// </summary>
    public class PhoenixOperatorTypeCollection
    {
        public PhoenixOperatorTypeCollection()
        {
            InitData();
        }

        /// <summary>
        /// Each rebuild assigns new lists, so a control still holding an earlier list keeps the
        /// earlier entries until it reads the property again.
        /// </summary>
        public List<ObjectBase> ListProperty { get; private set; }

        public List<ObjectBase> NumericProperty { get; private set; }

        public List<ObjectBase> TextProperty { get; private set; }

        /// <summary>
        /// While subscribed, CultureChanger.Instance keeps this object referenced, until
        /// UnsubscribeCultureChangedEvent removes the handler. Subscribing twice adds the handler
        /// twice, so each change then rebuilds twice.
        /// </summary>
        public void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        public void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            InitData();
        }

        private void InitData()
        {
            this.ListProperty = new List<ObjectBase>
            {
                new ObjectBase("等于", FilterComparer.Equal),
                new ObjectBase("不等于", FilterComparer.NotEqual)
            };
            this.NumericProperty = new List<ObjectBase>
            {
                new ObjectBase("等于", FilterComparer.Equal),
                new ObjectBase("不等于", FilterComparer.NotEqual),
                new ObjectBase("大于", FilterComparer.Bigger),
                new ObjectBase("大于等于", FilterComparer.BiggerEqual),
                new ObjectBase("小于", FilterComparer.Less),
                new ObjectBase("小于等于", FilterComparer.LessEqual)
            };
            this.TextProperty = new List<ObjectBase>
            {
                new ObjectBase("包含", FilterComparer.MiddleLike),
                new ObjectBase("不包含", FilterComparer.NotLike),
                new ObjectBase("等于", FilterComparer.Equal),
                new ObjectBase("不等于", FilterComparer.NotEqual)
            };
        }
    }
}
