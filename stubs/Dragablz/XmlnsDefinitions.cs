// Stand-in for Dragablz (outside WPF library): the XAML namespace the operator client's XAML uses.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://dragablz.net/winfx/xaml/dragablz", "Dragablz")]
