/*
 * Lists the base map configurations held by the shared BaseMapIndex and exposes the one the user
 * picks. The list is bound only when the form loads, so BaseMap is null before then or when
 * nothing is selected.
 */
using System;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.CommonUI;

namespace TalsaTor.BaseMap.Forms
{
    public partial class ChooseBaseMapForm : BaseForm
    {
        //---< Constructor >----------------------------------------------------------
        public ChooseBaseMapForm()
        {
            InitializeComponent();
            this.SetCommonProperties(9.75f);
        }

        //---< Methods >-------------------------------------------------------
        private void ChooseBaseMapForm_Load(object sender, EventArgs e)
        {
            baseMapTypeBindingSource.DataSource = SingletonBase<BaseMapIndex>.Instance.BaseMaps;
        }

        //---< Properties >----------------------------------------------------
        public BaseMapConfig BaseMap => baseMapListBox.SelectedItem as BaseMapConfig;

    }
}
