using TORTEZA.Writer;

namespace HtmlWriter2
{
    //Holds a property's name, display name and visibility as read from the properties XML file
    internal class PropertyDetails
    {
        public string Name;
        public string DisplayName;
        public bool ShowInMSG;

        public PropertyDetails()
        {
            Name = null;
            DisplayName = null;
            // Defaults to shown, so a property stays visible unless explicitly hidden.
            ShowInMSG = true;
        }
    }


}
