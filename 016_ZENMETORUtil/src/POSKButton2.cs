using System.Windows.Forms;

namespace ZENMETOR.Util
{
    public partial class POSKButton2 : UserControl
    {
        /// <summary>
        /// POSKButton2에 대한 새 인스턴스를 생성한다.
        /// </summary>
        public POSKButton2()
        {
            // Children are built first, so property setters that call SetControlSize work on
            // existing panels and labels.
            InitializeComponent();
            // 컨트롤의 특성 변경
            SetStyle(ControlStyles.UserPaint
                    | ControlStyles.AllPaintingInWmPaint
                    | ControlStyles.OptimizedDoubleBuffer
                    , true);
        }
    }
}
