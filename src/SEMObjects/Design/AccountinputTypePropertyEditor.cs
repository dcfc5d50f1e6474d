namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Input box for a property of the account itself (e.g. its budget). Its owner puts the value
    /// in (Text, then UpdatePreviousValue); an entry is reported through ValueChanged when the
    /// box is left, whether or not objects were handed to it by SetSource.
    /// </summary>
    public class AccountinputTypePropertyEditor : SEMObjectInputTypePropertyEditor
    {
        public AccountinputTypePropertyEditor()
        {
        }

        protected override bool CanCommit
        {
            get { return true; }
        }
    }
}
