// Stand-in for System.Windows.Interactivity (outside WPF library): the XAML namespace the operator
// client's XAML declares; none of its types are used.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]
