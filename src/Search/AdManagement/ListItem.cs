namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// An entry of a combo box: the value it stands for and the text shown for it.
    /// </summary>
    internal class ListItem
    {
        public ListItem(object value, string text)
        {
            this.Value = value;
            this.Text = text;
        }

        public object Value { get; private set; }

        public string Text { get; private set; }

        public override string ToString()
        {
            return this.Text;
        }
    }
}
