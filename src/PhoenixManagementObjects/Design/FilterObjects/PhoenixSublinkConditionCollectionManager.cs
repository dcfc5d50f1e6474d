using System.Collections.Generic;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    /// <summary>
    /// The conditions on the five numbered sublinks of an ad and their links, which the column
    /// filters of the sublink columns use. A language change refills the list from the rebuilt
    /// PhoenixConditionObject statics.
    /// </summary>
    public class PhoenixSublinkConditionCollectionManager
    {
        public PhoenixSublinkConditionCollectionManager()
        {
            InitData();
        }

        public List<PhoenixConditionObject> Collection { get; private set; }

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
            Collection = new List<PhoenixConditionObject>
            {
                PhoenixConditionObject.Sublink1,
                PhoenixConditionObject.Sublink1URL,
                PhoenixConditionObject.Sublink2,
                PhoenixConditionObject.Sublink2URL,
                PhoenixConditionObject.Sublink3,
                PhoenixConditionObject.Sublink3URL,
                PhoenixConditionObject.Sublink4,
                PhoenixConditionObject.Sublink4URL,
                PhoenixConditionObject.Sublink5,
                PhoenixConditionObject.Sublink5URL
            };
        }
    }
}
