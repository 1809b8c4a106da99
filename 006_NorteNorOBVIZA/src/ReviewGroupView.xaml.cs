/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace NorteNor.OBVIZA
{
    public partial class ReviewGroupView : UserControl
    {
        public ReviewGroupView()
        {
            InitializeComponent();
        }
    }
}
