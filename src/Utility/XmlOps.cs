using System.Windows;
using Wizard.View;

namespace Wizard.Utility
{
    internal class XmlOps
    {
        public XmlOps() { }
    }
}
