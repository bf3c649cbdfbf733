/*
 * Holds the colors a chart grid draws with, as one mutable set of System.Drawing.Color values,
 * each exposed through a plain get/set property over its own private field. Reservation colors
 * come in back/fore pairs for single and group reservations, each in without-confirm, with-confirm
 * and blocked states. Further pairs cover check-in, resource grid, resource editing, archive and
 * online reservations, with single colors for the cursor, weekend days, separator, selection and
 * background. No property validates, converts or raises a change event, so the object only stores
 * what callers assign.
 */
using System.Drawing;

namespace Kontrolki.ChartGrid.Components
{
    public class ChartGridAppearanceSettings
    {
        /// <summary>
        /// Every field is a Color struct, so until its setter runs it holds default(Color), which
        /// equals Color.Empty; a consumer drawing with an unset entry gets that empty color rather
        /// than an exception.
        /// </summary>
        private Color _kolorTlaNiezaplaconejRezerwacji;
        private Color _kolorAwarii;
        private Color _singleReservationWithoutConfirmBackColor;
        private Color _singleReservationWithoutConfirmForeColor;
        private Color _singleReservationWithConfirmBackColor;
        private Color _singleReservationWithConfirmForeColor;
        private Color _singleReservationBlockedBackColor;
        private Color _singleReservationBlockedForeColor;
        private Color _groupReservationWithoutConfirmBackColor;
        private Color _groupReservationWithoutConfirmForeColor;
        private Color _groupReservationWithConfirmBackColor;
        private Color _groupReservationWithConfirmForeColor;
        private Color _groupReservationBlockedBackColor;
        private Color _groupReservationBlockedForeColor;
        private Color _checkInBackColor;
        private Color _checkInForeColor;
        private Color _curosorColor;
        private Color _weekendDaysColor;
        private Color _resourceGridBackColor;
        private Color _resourceGridForeColor;
        private Color _verticalSeparatorColor;
        private Color _editResourceBackColor;
        private Color _editResourceForeColor;
        private Color _selectionFirstColor;
        private Color _selectionSecondColor;
        private Color _archiveReservationBackColor;
        private Color _archiveReservationForeColor;
        private Color _onlineReservationForeColor;
        private Color _onlineReservationBackColor;
        private Color _backgroundColor;

        /// <summary>
        /// Stored as given with no check, so Color.Empty or a transparent color is accepted like
        /// any other value.
        /// </summary>
        public Color KolorTlaNiezaplaconejRezerwacji
        {
            get { return _kolorTlaNiezaplaconejRezerwacji; }
            set { _kolorTlaNiezaplaconejRezerwacji = value; }
        }

        public Color KolorAwarii
        {
            get { return _kolorAwarii; }
            set { _kolorAwarii = value; }
        }

        /// <summary>
        /// Rezerwacje
        /// </summary>
        #region rezerwacje

        #region Single reservation

        public Color SingleReservationWithoutConfirmBackColor
        {
            // The six single reservation entries form three back/fore pairs; changing one half of
            // a pair leaves the other untouched, so the contrast between them depends entirely on
            // whoever fills this object.
            get { return _singleReservationWithoutConfirmBackColor; }
            set { _singleReservationWithoutConfirmBackColor = value; }
        }

        public Color SingleReservationWithoutConfirmForeColor
        {
            get { return _singleReservationWithoutConfirmForeColor; }
            set { _singleReservationWithoutConfirmForeColor = value; }
        }

        public Color SingleReservationWithConfirmBackColor
        {
            get { return _singleReservationWithConfirmBackColor; }
            set { _singleReservationWithConfirmBackColor = value; }
        }

        public Color SingleReservationWithConfirmForeColor
        {
            get { return _singleReservationWithConfirmForeColor; }
            set { _singleReservationWithConfirmForeColor = value; }
        }

        /// <summary>
        /// The blocked pair for single reservations is mirrored by a blocked pair in the group
        /// region, with separate fields so the two kinds can differ.
        /// </summary>
        public Color SingleReservationBlockedBackColor
        {
            get { return _singleReservationBlockedBackColor; }
            set { _singleReservationBlockedBackColor = value; }
        }

        public Color SingleReservationBlockedForeColor
        {
            get { return _singleReservationBlockedForeColor; }
            set { _singleReservationBlockedForeColor = value; }
        }

        #endregion

        #region Group reservation

        /// <summary>
        /// Group reservation colors repeat the single reservation layout property for property,
        /// each backed by its own field rather than sharing values with the single set.
        /// </summary>
        public Color GroupReservationWithoutConfirmBackColor
        {
            get { return _groupReservationWithoutConfirmBackColor; }
            set { _groupReservationWithoutConfirmBackColor = value; }
        }

        public Color GroupReservationWithoutConfirmForeColor
        {
            get { return _groupReservationWithoutConfirmForeColor; }
            set { _groupReservationWithoutConfirmForeColor = value; }
        }

        public Color GroupReservationWithConfirmBackColor
        {
            get { return _groupReservationWithConfirmBackColor; }
            set { _groupReservationWithConfirmBackColor = value; }
        }

        public Color GroupReservationWithConfirmForeColor
        {
            get { return _groupReservationWithConfirmForeColor; }
            set { _groupReservationWithConfirmForeColor = value; }
        }

        public Color GroupReservationBlockedBackColor
        {
            get { return _groupReservationBlockedBackColor; }
            set { _groupReservationBlockedBackColor = value; }
        }

        public Color GroupReservationBlockedForeColor
        {
            get { return _groupReservationBlockedForeColor; }
            set { _groupReservationBlockedForeColor = value; }
        }

        #endregion

        #endregion

        /// <summary>
        /// Doby
        /// </summary>
        public Color CheckInBackColor
        {
            // The CheckIn colors form a back/fore pair like the reservation entries and are stored
            // as plain values with no link to them.
            get { return _checkInBackColor; }
            set { _checkInBackColor = value; }
        }

        public Color CheckInForeColor
        {
            get { return _checkInForeColor; }
            set { _checkInForeColor = value; }
        }

        /// <summary>
        /// CursorColor is backed by the field _curosorColor, so code inside this class that touches
        /// the cursor color must use that field name.
        /// </summary>
        public Color CursorColor
        {
            get { return _curosorColor; }
            set { _curosorColor = value; }
        }

        /// <summary>
        /// A single color with no fore counterpart, unlike the paired entries around it.
        /// </summary>
        public Color WeekendDaysColor
        {
            get { return _weekendDaysColor; }
            set { _weekendDaysColor = value; }
        }

        /// <summary>
        /// Back/fore pair for the resource grid, kept separate from BackgroundColor, which is an
        /// independent entry.
        /// </summary>
        public Color ResourceGridBackColor
        {
            get { return _resourceGridBackColor; }
            set { _resourceGridBackColor = value; }
        }

        public Color ResourceGridForeColor
        {
            get { return _resourceGridForeColor; }
            set { _resourceGridForeColor = value; }
        }

        /// <summary>
        /// VerticatSpearatorColor is backed by _verticalSeparatorColor; the property and field
        /// names differ, so search for both to find all uses.
        /// </summary>
        public Color VerticatSpearatorColor
        {
            get { return _verticalSeparatorColor; }
            set { _verticalSeparatorColor = value; }
        }

        public Color EditResourceBackColor
        {
            get { return _editResourceBackColor; }
            set { _editResourceBackColor = value; }
        }

        public Color EditResourceForeColor
        {
            get { return _editResourceForeColor; }
            set { _editResourceForeColor = value; }
        }

        /// <summary>
        /// Selection uses two colors, First and Second, held independently; this class does not
        /// decide how they are combined.
        /// </summary>
        public Color SelectionFirstColor
        {
            get { return _selectionFirstColor; }
            set { _selectionFirstColor = value; }
        }

        public Color SelectionSecondColor
        {
            get { return _selectionSecondColor; }
            set { _selectionSecondColor = value; }
        }

        public Color ArchiveReservationBackColor
        {
            get { return _archiveReservationBackColor; }
            set { _archiveReservationBackColor = value; }
        }

        public Color ArchiveReservationForeColor
        {
            get { return _archiveReservationForeColor; }
            set { _archiveReservationForeColor = value; }
        }

        /// <summary>
        /// The online pair is declared fore then back, the reverse of every other pair, which has
        /// no effect because each property is independent.
        /// </summary>
        public Color OnlineReservationForeColor
        {
            get { return _onlineReservationForeColor; }
            set { _onlineReservationForeColor = value; }
        }

        public Color OnlineReservationBackColor
        {
            get { return _onlineReservationBackColor; }
            set { _onlineReservationBackColor = value; }
        }

        /// <summary>
        /// The overall background; assigning it changes only this one field.
        /// </summary>
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; }
        }
    }
}
