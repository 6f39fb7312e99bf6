// Stand-in for FontAwesome.WPF (outside WPF library): the XAML namespace the operator client's XAML
// declares; none of its types are used.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.fontawesome.io/icons/", "FontAwesome.WPF")]
