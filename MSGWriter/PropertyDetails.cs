// PropertyDetails (a property's name, display name and visibility from the properties XML file) is the class
// HtmlWriter2.PropertyDetails, compiled into this project from its one source file.
global using PropertyDetails = HtmlWriter2.PropertyDetails;
