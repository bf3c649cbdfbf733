/*
 * Rescales a WinForms control tree in place, either by factors read from DaneStale or by factors
 * derived from the primary monitor size. Both entry points use six hand-nested foreach loops
 * instead of recursion. Each visited control gets its Width, Height, Left and Top multiplied and
 * its Font rebuilt. Descent into a control stops when its short type name is on the method's
 * exclusion list, and stops for good at the sixth level, where a message box appears. The class
 * keeps no state, so the two methods do not depend on each other or on call order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Narzedzia
{
    /// <summary>
    /// Rescales an existing control tree in place by width and height factors, so calling either
    /// method twice on the same tree scales it twice.
    /// </summary>
    public class Skalowanie
    {
        /// <summary>
        /// Takes both factors from DaneStale, so the result depends on values set elsewhere, unlike
        /// SkalujEkran, which derives them from the monitor.
        /// </summary>
        public static void SkalujKontrolkiEkranu(Control ctKontrolkaNadrzedna)
        {
            // The factors are copied into locals once, so every level of this walk uses the same
            // pair of values.
            float fWspolczynnikWysokosci, fWspolczynnikSzerokosci;
            fWspolczynnikWysokosci = DaneStale.WspolczynnikWysokosci;
            // A zero or negative height factor gives a non-positive font size, which the Font
            // constructor rejects with an ArgumentException before any size is changed.
            fWspolczynnikSzerokosci = DaneStale.WspolczynnikSzerokosci;

            // The root control itself is not resized; only its children and their descendants down
            // to five levels below it are.
            foreach (Control ctKontrolka in ctKontrolkaNadrzedna.Controls)
            {
                // Font size follows the height factor only, so a wide but short screen keeps text
                // small: with height factor 0.8, a 10 pt font becomes 8 pt.
                ctKontrolka.Font = new Font(ctKontrolka.Font.FontFamily, ctKontrolka.Font.Size * fWspolczynnikWysokosci, ctKontrolka.Font.Style);
                // Each dimension is multiplied, rounded to whole pixels and truncated to int; with
                // width factor 1.25, Width 101 becomes 126.25 and is stored as 126.
                ctKontrolka.Width = (int)Math.Round((double)(ctKontrolka.Width * fWspolczynnikSzerokosci), 0);
                // The product is computed in float and then widened to double. Math.Round with
                // zero digits rounds a midpoint to the even neighbour, so 10 times a factor of
                // 1.25 gives 12.5 and is stored as 12, not 13.
                ctKontrolka.Height = (int)Math.Round((double)(ctKontrolka.Height * fWspolczynnikWysokosci), 0);
                // Left and Top are scaled with the same factors as the size, so gaps between
                // controls grow or shrink in proportion.
                ctKontrolka.Left = (int)Math.Round((double)(ctKontrolka.Left * fWspolczynnikSzerokosci), 0);
                // Left and Top are in the parent's client coordinates. With width factor 1.5, a
                // child at Left 50 inside a 200-wide panel ends at Left 75 inside a 300-wide
                // panel, the same relative place.
                ctKontrolka.Top = (int)Math.Round((double)(ctKontrolka.Top * fWspolczynnikWysokosci), 0);
                // Composite input controls with these exact type names keep their inner layout;
                // their own size and font are still scaled above. Matching is by the short type
                // name only, so a renamed or subclassed control is no longer excluded.
                if (ctKontrolka.HasChildren
                    && ctKontrolka.GetType().Name != "KbKlawiatura"
                    && ctKontrolka.GetType().Name != "KbnKlawiaturaNumeryczna"
                    && ctKontrolka.GetType().Name != "CalKalendarz"
                    && ctKontrolka.GetType().Name != "DtDateBoxPOS"
                    && ctKontrolka.GetType().Name != "TeTimeEditPOS"
                    && ctKontrolka.GetType().Name != "NtbNumericTextBoxPOS"
                    && ctKontrolka.GetType().Name != "TbTextBoxPOS")
                {
                    // Children are visited only after their parent's own size and font have been
                    // set, and ctKontrolka.Font is read from this point on, so they see the
                    // already scaled value.
                    foreach (Control ctKontrolka1 in ctKontrolka.Controls)
                    {

                        // From this level down, font size and style come from the top-level
                        // ancestor ctKontrolka, not from the control itself, so a child's own font
                        // size or bold/italic style is replaced by the ancestor's scaled values.
                        ctKontrolka1.Font = new Font(ctKontrolka1.Font.FontFamily, ctKontrolka.Font.Size, ctKontrolka.Font.Style);
                        // Each control's own size and position are multiplied once, by the same
                        // two factors at every depth, so deeper levels are not scaled more than
                        // shallow ones.
                        ctKontrolka1.Width = (int)Math.Round((double)(ctKontrolka1.Width * fWspolczynnikSzerokosci), 0);
                        ctKontrolka1.Height = (int)Math.Round((double)(ctKontrolka1.Height * fWspolczynnikWysokosci), 0);
                        ctKontrolka1.Left = (int)Math.Round((double)(ctKontrolka1.Left * fWspolczynnikSzerokosci), 0);
                        ctKontrolka1.Top = (int)Math.Round((double)(ctKontrolka1.Top * fWspolczynnikWysokosci), 0);
                        // This seven-name list is written out again at every level. Changing which
                        // composite controls keep their inner layout means editing each copy.
                        if (ctKontrolka1.HasChildren
                            && ctKontrolka1.GetType().Name != "KbKlawiatura"
                            && ctKontrolka1.GetType().Name != "KbnKlawiaturaNumeryczna"
                            && ctKontrolka1.GetType().Name != "CalKalendarz"
                            && ctKontrolka1.GetType().Name != "DtDateBoxPOS"
                            && ctKontrolka1.GetType().Name != "TeTimeEditPOS"
                            && ctKontrolka1.GetType().Name != "NtbNumericTextBoxPOS"
                            && ctKontrolka1.GetType().Name != "TbTextBoxPOS")
                        {
                            // Second level below the root.
                            foreach (Control ctKontrolka2 in ctKontrolka1.Controls)
                            {

                                // Only FontFamily is kept from the control itself. A 12 pt bold
                                // grandchild under a 10 pt regular top-level control ends up 8 pt
                                // regular with height factor 0.8.
                                ctKontrolka2.Font = new Font(ctKontrolka2.Font.FontFamily, ctKontrolka.Font.Size, ctKontrolka.Font.Style);
                                ctKontrolka2.Width = (int)Math.Round((double)(ctKontrolka2.Width * fWspolczynnikSzerokosci), 0);
                                ctKontrolka2.Height = (int)Math.Round((double)(ctKontrolka2.Height * fWspolczynnikWysokosci), 0);
                                ctKontrolka2.Left = (int)Math.Round((double)(ctKontrolka2.Left * fWspolczynnikSzerokosci), 0);
                                ctKontrolka2.Top = (int)Math.Round((double)(ctKontrolka2.Top * fWspolczynnikWysokosci), 0);
                                // The check is made before descending, so an excluded control at
                                // this depth is still scaled itself while its children are not.
                                if (ctKontrolka2.HasChildren
                                    && ctKontrolka2.GetType().Name != "KbKlawiatura"
                                    && ctKontrolka2.GetType().Name != "KbnKlawiaturaNumeryczna"
                                    && ctKontrolka2.GetType().Name != "CalKalendarz"
                                    && ctKontrolka2.GetType().Name != "DtDateBoxPOS"
                                    && ctKontrolka2.GetType().Name != "TeTimeEditPOS"
                                    && ctKontrolka2.GetType().Name != "NtbNumericTextBoxPOS"
                                    && ctKontrolka2.GetType().Name != "TbTextBoxPOS")
                                {
                                    // Third level below the root.
                                    foreach (Control ctKontrolka3 in ctKontrolka2.Controls)
                                    {

                                        // Font size again comes from ctKontrolka, the top-level
                                        // ancestor, not from the direct parent ctKontrolka2.
                                        ctKontrolka3.Font = new Font(ctKontrolka3.Font.FontFamily, ctKontrolka.Font.Size, ctKontrolka.Font.Style);
                                        ctKontrolka3.Width = (int)Math.Round((double)(ctKontrolka3.Width * fWspolczynnikSzerokosci), 0);
                                        ctKontrolka3.Height = (int)Math.Round((double)(ctKontrolka3.Height * fWspolczynnikWysokosci), 0);
                                        ctKontrolka3.Left = (int)Math.Round((double)(ctKontrolka3.Left * fWspolczynnikSzerokosci), 0);
                                        ctKontrolka3.Top = (int)Math.Round((double)(ctKontrolka3.Top * fWspolczynnikWysokosci), 0);
                                        // Same exclusion check as above, applied to the
                                        // third-level control.
                                        if (ctKontrolka3.HasChildren
                                            && ctKontrolka3.GetType().Name != "KbKlawiatura"
                                            && ctKontrolka3.GetType().Name != "KbnKlawiaturaNumeryczna"
                                            && ctKontrolka3.GetType().Name != "CalKalendarz"
                                            && ctKontrolka3.GetType().Name != "DtDateBoxPOS"
                                            && ctKontrolka3.GetType().Name != "TeTimeEditPOS"
                                            && ctKontrolka3.GetType().Name != "NtbNumericTextBoxPOS"
                                            && ctKontrolka3.GetType().Name != "TbTextBoxPOS")
                                        {
                                            // Fourth level below the root.
                                            foreach (Control ctKontrolka4 in ctKontrolka3.Controls)
                                            {
                                                // With height factor 1.25 and a 10 pt top-level
                                                // ancestor, every control at this depth gets 12.5
                                                // pt, whatever size it had before.
                                                ctKontrolka4.Font = new Font(ctKontrolka4.Font.FontFamily, ctKontrolka.Font.Size, ctKontrolka.Font.Style);
                                                ctKontrolka4.Width = (int)Math.Round((double)(ctKontrolka4.Width * fWspolczynnikSzerokosci), 0);
                                                ctKontrolka4.Height = (int)Math.Round((double)(ctKontrolka4.Height * fWspolczynnikWysokosci), 0);
                                                ctKontrolka4.Left = (int)Math.Round((double)(ctKontrolka4.Left * fWspolczynnikSzerokosci), 0);
                                                ctKontrolka4.Top = (int)Math.Round((double)(ctKontrolka4.Top * fWspolczynnikWysokosci), 0);
                                                // Same exclusion check, applied to the fourth-level
                                                // control.
                                                if (ctKontrolka4.HasChildren
                                                    && ctKontrolka4.GetType().Name != "KbKlawiatura"
                                                    && ctKontrolka4.GetType().Name != "KbnKlawiaturaNumeryczna"
                                                    && ctKontrolka4.GetType().Name != "CalKalendarz"
                                                    && ctKontrolka4.GetType().Name != "DtDateBoxPOS"
                                                    && ctKontrolka4.GetType().Name != "TeTimeEditPOS"
                                                    && ctKontrolka4.GetType().Name != "NtbNumericTextBoxPOS"
                                                    && ctKontrolka4.GetType().Name != "TbTextBoxPOS")
                                                {
                                                    // Deepest level handled; controls below this one are
                                                    // neither scaled nor excluded by type.
                                                    foreach (Control ctKontrolka5 in ctKontrolka4.Controls)
                                                    {
                                                        // Fifth level below the root, the last one whose own
                                                        // size, position and font are changed.
                                                        ctKontrolka5.Font = new Font(ctKontrolka5.Font.FontFamily, ctKontrolka.Font.Size, ctKontrolka.Font.Style);
                                                        ctKontrolka5.Width = (int)Math.Round((double)(ctKontrolka5.Width * fWspolczynnikSzerokosci), 0);
                                                        ctKontrolka5.Height = (int)Math.Round((double)(ctKontrolka5.Height * fWspolczynnikWysokosci), 0);
                                                        ctKontrolka5.Left = (int)Math.Round((double)(ctKontrolka5.Left * fWspolczynnikSzerokosci), 0);
                                                        ctKontrolka5.Top = (int)Math.Round((double)(ctKontrolka5.Top * fWspolczynnikWysokosci), 0);
                                                        // Deeper nesting is only reported with a message
                                                        // box; one box appears for every such control, and
                                                        // the scaling that was already done stays in place.
                                                        if (ctKontrolka5.HasChildren)
                                                        {
                                                            // MessageBox.Show is modal, so the walk pauses until
                                                            // the box is closed and then goes on with the next
                                                            // sibling. The children of ctKontrolka5 stay
                                                            // unscaled.
                                                            MessageBox.Show("Zbyt glebokie skalowanie");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Scales a root control and its descendants to the primary monitor, treating 1024x768 as
        /// factor 1.0 and also resizing the root, though its position is left unchanged.
        /// </summary>
        public static void SkalujEkran(Control ctKontrolkaNadrzedna)
        {
            // Only the primary monitor is read. A form shown on a second monitor of a different
            // size is still scaled for the primary one.
            float fWspolczynnikWysokosci, fWspolczynnikSzerokosci;
            // The float divisor forces floating-point division; for a 1920x1080 monitor the
            // factors are 1080/768 = 1.40625 and 1920/1024 = 1.875.
            fWspolczynnikWysokosci = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height / 768f;
            // The two factors can differ: a 1280x1024 monitor gives width factor 1.25 and height
            // factor 1.3333…, so layouts stretch unevenly on screens whose shape differs from 4:3.
            fWspolczynnikSzerokosci = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width / 1024f;
            // The root is resized, but its Left and Top are not scaled.
            ctKontrolkaNadrzedna.Width = (int)Math.Round((double)(ctKontrolkaNadrzedna.Width * fWspolczynnikSzerokosci), 0);
            // A root 768 high becomes 1080 on a 1920x1080 monitor. The root's own Font is not
            // replaced, unlike the fonts of the controls below it.
            ctKontrolkaNadrzedna.Height = (int)Math.Round((double)(ctKontrolkaNadrzedna.Height * fWspolczynnikWysokosci), 0);
            // From here on the walk matches SkalujKontrolkiEkranu, except for where the factors
            // come from and the exclusion list.
            foreach (Control ctKontrolka in ctKontrolkaNadrzedna.Controls)
            {
                // Font sizes are not rounded, unlike sizes and positions. With height factor
                // 1.40625, a 9 pt font becomes 12.65625 pt.
                ctKontrolka.Font = new Font(ctKontrolka.Font.FontFamily, ctKontrolka.Font.Size * fWspolczynnikWysokosci, ctKontrolka.Font.Style);
                ctKontrolka.Width = (int)Math.Round((double)(ctKontrolka.Width * fWspolczynnikSzerokosci), 0);
                ctKontrolka.Height = (int)Math.Round((double)(ctKontrolka.Height * fWspolczynnikWysokosci), 0);
                // With width factor 1.875, Left 8 becomes exactly 15. Left 7 gives 13.125 and is
                // stored as 13.
                ctKontrolka.Left = (int)Math.Round((double)(ctKontrolka.Left * fWspolczynnikSzerokosci), 0);
                ctKontrolka.Top = (int)Math.Round((double)(ctKontrolka.Top * fWspolczynnikWysokosci), 0);
                // Unlike SkalujKontrolkiEkranu, this list does not exclude NtbNumericTextBoxPOS,
                // so its inner controls are rescaled here.
                if (ctKontrolka.HasChildren
                                    && ctKontrolka.GetType().Name != "KbKlawiatura"
                    && ctKontrolka.GetType().Name != "KbnKlawiaturaNumeryczna"
                    && ctKontrolka.GetType().Name != "CalKalendarz"
                    && ctKontrolka.GetType().Name != "DtDateBoxPOS"
                    && ctKontrolka.GetType().Name != "TeTimeEditPOS"
                    && ctKontrolka.GetType().Name != "TbTextBoxPOS")
                {
                    // First level below the top-level children. Their values are multiplied by the
                    // same monitor-derived factors.
                    foreach (Control ctKontrolka1 in ctKontrolka.Controls)
                    {

                        // As in the other method, descendants take their font size and style from
                        // the top-level ancestor ctKontrolka.
                        ctKontrolka1.Font = new Font(ctKontrolka1.Font.FontFamily, ctKontrolka.Font.Size, ctKontrolka.Font.Style);
                        // Size and position use the control's own values, while its font comes
                        // from the ancestor, as the following lines show.
                        ctKontrolka1.Width = (int)Math.Round((double)(ctKontrolka1.Width * fWspolczynnikSzerokosci), 0);
                        ctKontrolka1.Height = (int)Math.Round((double)(ctKontrolka1.Height * fWspolczynnikWysokosci), 0);
                        ctKontrolka1.Left = (int)Math.Round((double)(ctKontrolka1.Left * fWspolczynnikSzerokosci), 0);
                        ctKontrolka1.Top = (int)Math.Round((double)(ctKontrolka1.Top * fWspolczynnikWysokosci), 0);
                        // This six-name list is repeated at each level of this method, separately
                        // from the seven-name list in SkalujKontrolkiEkranu.
                        if (ctKontrolka1.HasChildren
                                            && ctKontrolka1.GetType().Name != "KbKlawiatura"
                    && ctKontrolka1.GetType().Name != "KbnKlawiaturaNumeryczna"
                    && ctKontrolka1.GetType().Name != "CalKalendarz"
                    && ctKontrolka1.GetType().Name != "DtDateBoxPOS"
                    && ctKontrolka1.GetType().Name != "TeTimeEditPOS"
                    && ctKontrolka1.GetType().Name != "TbTextBoxPOS")
                        {
                            // Second level below the top-level children.
                            foreach (Control ctKontrolka2 in ctKontrolka1.Controls)
                            {

                                // A 9 pt top-level ancestor scaled by 1.40625 gives 12.65625 pt to
                                // every control at this depth, whatever size it had before.
                                ctKontrolka2.Font = new Font(ctKontrolka2.Font.FontFamily, ctKontrolka.Font.Size, ctKontrolka.Font.Style);
                                ctKontrolka2.Width = (int)Math.Round((double)(ctKontrolka2.Width * fWspolczynnikSzerokosci), 0);
                                ctKontrolka2.Height = (int)Math.Round((double)(ctKontrolka2.Height * fWspolczynnikWysokosci), 0);
                                ctKontrolka2.Left = (int)Math.Round((double)(ctKontrolka2.Left * fWspolczynnikSzerokosci), 0);
                                ctKontrolka2.Top = (int)Math.Round((double)(ctKontrolka2.Top * fWspolczynnikWysokosci), 0);
                                // Same six-name exclusion check, applied to the second-level
                                // control.
                                if (ctKontrolka2.HasChildren
                                                                        && ctKontrolka2.GetType().Name != "KbKlawiatura"
                    && ctKontrolka2.GetType().Name != "KbnKlawiaturaNumeryczna"
                    && ctKontrolka2.GetType().Name != "CalKalendarz"
                    && ctKontrolka2.GetType().Name != "DtDateBoxPOS"
                    && ctKontrolka2.GetType().Name != "TeTimeEditPOS"
                     && ctKontrolka2.GetType().Name != "TbTextBoxPOS")
                                {
                                    // Third level below the top-level children.
                                    foreach (Control ctKontrolka3 in ctKontrolka2.Controls)
                                    {

                                        // Font size and style come from ctKontrolka, not from the
                                        // direct parent ctKontrolka2.
                                        ctKontrolka3.Font = new Font(ctKontrolka3.Font.FontFamily, ctKontrolka.Font.Size, ctKontrolka.Font.Style);
                                        ctKontrolka3.Width = (int)Math.Round((double)(ctKontrolka3.Width * fWspolczynnikSzerokosci), 0);
                                        ctKontrolka3.Height = (int)Math.Round((double)(ctKontrolka3.Height * fWspolczynnikWysokosci), 0);
                                        ctKontrolka3.Left = (int)Math.Round((double)(ctKontrolka3.Left * fWspolczynnikSzerokosci), 0);
                                        ctKontrolka3.Top = (int)Math.Round((double)(ctKontrolka3.Top * fWspolczynnikWysokosci), 0);
                                        // Same exclusion check, applied to the third-level
                                        // control.
                                        if (ctKontrolka3.HasChildren
                                            && ctKontrolka3.GetType().Name != "KbKlawiatura"
                    && ctKontrolka3.GetType().Name != "KbnKlawiaturaNumeryczna"
                    && ctKontrolka3.GetType().Name != "CalKalendarz"
                    && ctKontrolka3.GetType().Name != "DtDateBoxPOS"
                    && ctKontrolka3.GetType().Name != "TeTimeEditPOS"
                    && ctKontrolka3.GetType().Name != "TbTextBoxPOS")
                                        {
                                            // Fourth level below the top-level children.
                                            foreach (Control ctKontrolka4 in ctKontrolka3.Controls)
                                            {
                                                // Only FontFamily is kept from the control itself.
                                                ctKontrolka4.Font = new Font(ctKontrolka4.Font.FontFamily, ctKontrolka.Font.Size, ctKontrolka.Font.Style);
                                                ctKontrolka4.Width = (int)Math.Round((double)(ctKontrolka4.Width * fWspolczynnikSzerokosci), 0);
                                                ctKontrolka4.Height = (int)Math.Round((double)(ctKontrolka4.Height * fWspolczynnikWysokosci), 0);
                                                ctKontrolka4.Left = (int)Math.Round((double)(ctKontrolka4.Left * fWspolczynnikSzerokosci), 0);
                                                ctKontrolka4.Top = (int)Math.Round((double)(ctKontrolka4.Top * fWspolczynnikWysokosci), 0);
                                                // Same exclusion check, applied to the fourth-level
                                                // control.
                                                if (ctKontrolka4.HasChildren
                                                    && ctKontrolka4.GetType().Name != "KbKlawiatura"
                    && ctKontrolka4.GetType().Name != "KbnKlawiaturaNumeryczna"
                    && ctKontrolka4.GetType().Name != "CalKalendarz"
                    && ctKontrolka4.GetType().Name != "DtDateBoxPOS"
                    && ctKontrolka4.GetType().Name != "TeTimeEditPOS"
                    && ctKontrolka4.GetType().Name != "TbTextBoxPOS")
                                                {
                                                    // Fifth level below the root's children, the last
                                                    // one whose own values are changed.
                                                    foreach (Control ctKontrolka5 in ctKontrolka4.Controls)
                                                    {
                                                        ctKontrolka5.Font = new Font(ctKontrolka5.Font.FontFamily, ctKontrolka.Font.Size, ctKontrolka.Font.Style);
                                                        ctKontrolka5.Width = (int)Math.Round((double)(ctKontrolka5.Width * fWspolczynnikSzerokosci), 0);
                                                        ctKontrolka5.Height = (int)Math.Round((double)(ctKontrolka5.Height * fWspolczynnikWysokosci), 0);
                                                        ctKontrolka5.Left = (int)Math.Round((double)(ctKontrolka5.Left * fWspolczynnikSzerokosci), 0);
                                                        // After this line the control is fully scaled,
                                                        // whether or not the message below is shown.
                                                        ctKontrolka5.Top = (int)Math.Round((double)(ctKontrolka5.Top * fWspolczynnikWysokosci), 0);
                                                        // Controls nested deeper than this are left
                                                        // unscaled, and a message box is shown for each one.
                                                        if (ctKontrolka5.HasChildren)
                                                        {
                                                            // The modal box pauses the walk until it is closed.
                                                            // The walk then continues with the next sibling and
                                                            // leaves this control's children as they were.
                                                            MessageBox.Show("Zbyt glebokie skalowanie");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
