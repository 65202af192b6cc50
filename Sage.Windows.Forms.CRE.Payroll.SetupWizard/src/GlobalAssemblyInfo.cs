using System.Reflection;
using System.Windows.Forms;

[assembly:AssemblyVersion("20.3.0.0")]
