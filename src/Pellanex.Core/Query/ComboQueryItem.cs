namespace Pellanex.Core.Query
{
    /// <summary>
    /// One entry of a combo box: Select is the value bound through MemberPath, Display the text
    /// shown through DisplayPath.
    /// </summary>
    public class ComboQueryItem
    {
        public object Select { get; set; }

        public string Display { get; set; }

        public ComboQueryItem(object select, string display)
        {
            Select = select;
            Display = display;
        }
    }
}
