// Stand-in for MaterialDesignThemes.Wpf (outside WPF library): the XAML namespace the operator
// client's XAML declares.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]
