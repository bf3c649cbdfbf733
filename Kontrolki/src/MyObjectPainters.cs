/*
 * Five button painters, one for each of the flat, Office 2003, skin, 3D and ultra-flat paint
 * styles, override DrawHot to draw the normal state instead. A button under the mouse therefore
 * looks the same as one that is not.
 */
using DevExpress.Utils.Drawing;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.XtraEditors.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
    class MyFlatButtonObjectPainter : FlatButtonObjectPainter
    {
        protected override void DrawHot(ObjectInfoArgs e, AppearanceObject style)
        {
            this.DrawNormal(e, style);
        }
    }

    class MyOffice2003ButtonObjectPainter : Office2003ButtonObjectPainter
    {
        protected override void DrawHot(ObjectInfoArgs e, AppearanceObject style)
        {
            this.DrawNormal(e, style);
        }
    }

    class MySkinButtonObjectPainter : SkinButtonObjectPainter
    {
        /// <summary>
        /// The skin painter needs a skin provider, which is passed straight to the base painter.
        /// </summary>
        public MySkinButtonObjectPainter(ISkinProvider provider) : base(provider) { }

        protected override void DrawHot(ObjectInfoArgs e, AppearanceObject style)
        {
            this.DrawNormal(e, style);
        }
    }

    class MyStyle3DButtonObjectPainter : Style3DButtonObjectPainter
    {
        protected override void DrawHot(ObjectInfoArgs e, AppearanceObject style)
        {
             this.DrawNormal(e, style);
        }
    }

    class MyUltraFlatButtonObjectPainter : UltraFlatButtonObjectPainter
    {
        protected override void DrawHot(ObjectInfoArgs e, AppearanceObject style)
        {
            this.DrawNormal(e, style);
        }
    }
}
