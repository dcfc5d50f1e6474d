/*
 * Relays keyword edits for estimate selections to listeners instead of applying them here:
 * SetProperty collects the SEM objects held by the edited SelectedObject and raises
 * ChangedEstimateKeyword with the property name and value, then fires the base change
 * notification. Folder monitoring is turned off at construction.
 */
using System;
using System.Windows.Forms;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects.Design.Estimate
{
    public class EstimateKeywordEditor : PhoenixKeywordEditor
    {
        /// <summary>
        /// Receives the affected objects, the property name and its new value for each edit made in
        /// the editor.
        /// </summary>
        public event Action<IEnumerable<SEMObjectBase>,string,object> ChangedEstimateKeyword;

        public override void BindControlData()
        {
            base.BindControlData();
        }

        public EstimateKeywordEditor(SelectedObject sourceSEMObjs)
            : base(sourceSEMObjs, null)
        {
            DisableMonitoringFolders = true;
        }

        private void OnChangedEstimateKeyword(IEnumerable<SEMObjectBase> objs,string propertyName,object propertyValue)
        {
            if (ChangedEstimateKeyword!=null)
            {
                ChangedEstimateKeyword(objs, propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Listeners get a fresh list copied from the selection, so they can keep it without seeing
        /// later selection changes.
        /// </summary>
        protected override void SetProperty(object obj, string propertyName, object currentValue)
        {
            List<SEMObjectBase> ret = new List<SEMObjectBase>();
            SelectedObject sourceSEMOns = obj as SelectedObject;
            
            ret.AddRange(sourceSEMOns.SEMObjects);

            this.OnChangedEstimateKeyword(ret, propertyName, currentValue);
            base.OnSEMObjectPropertyChanged();
        }


        protected override int MinHeight
        {
            get
            {
                return base.MinHeight;
            }
        }
    }
}
