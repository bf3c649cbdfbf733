/*
 * Expands a flat list of grid cells into a grid of days, hours and minutes, and marks the cells
 * that fall inside bookings. InsertIntervals drives the flow. It drops duplicates, snaps each
 * booked item's times to the interval and stores a clone of it per ZASID. It then clones cells
 * forward by day, then by hour, then by minute, each pass reading the list the previous pass
 * built. New clones wait in _temporaryList because _dataSource cannot change while it is being
 * enumerated. IsResourceBooked looks up the stored bookings to mark cells and copy booking details
 * onto them.
 */
namespace Kontrolki.ChartGrid.Components
{
    using System;
    using System.Collections.Generic;

    internal class ChartGridIntervalHelper
    {
        /// <summary>
        /// Collects the clones made during one expansion pass; they are appended to _dataSource
        /// after the pass and the list is cleared before the next pass.
        /// </summary>
        private readonly IList<KomorkaGrafikaDane> _temporaryList = new List<KomorkaGrafikaDane>();
        /// <summary>
        /// Result list. InsertIntervals returns this same instance and the next call clears and
        /// refills it, so a caller that keeps the returned list sees it change.
        /// </summary>
        private readonly List<KomorkaGrafikaDane> _dataSource = new List<KomorkaGrafikaDane>();
        /// <summary>
        /// Booked items grouped by ZASID, holding clones taken after their times were snapped;
        /// emptied at the end of every InsertIntervals call.
        /// </summary>
        private readonly IDictionary<int, IList<KomorkaGrafikaDane>> _bookedResources = new Dictionary<int, IList<KomorkaGrafikaDane>>();

        /// <summary>
        /// A maxDays below 2 adds no extra days, and beginHour to endHour is inclusive. The
        /// caller's list is emptied before the method returns.
        /// </summary>
        public IList<KomorkaGrafikaDane> InsertIntervals(IList<KomorkaGrafikaDane> dataSource, int maxDays, int intervalInMinutes, int beginHour, int endHour)
        {       
            // Turns 0 into the -1 sentinel that SetChartGridBookedDates reads as no minute cells,
            // which leaves booked end times neither shortened nor snapped.
            int intInterval = intervalInMinutes == 0 ? -1 : intervalInMinutes;

            this._dataSource.Clear();
            KomorkaGrafikaDane b = null;

            // Items with SortOrder 100 never become cells, but their bookings are still recorded.
            // Duplicates are found with List.Contains, which uses Equals.
            foreach (KomorkaGrafikaDane resource in dataSource)
                {
                // Wyrzuca duplikaty

                if (resource.SortOrder != 100 && !this._dataSource.Contains(resource))
                    {
                    this._dataSource.Add(resource);
                    }

                if (resource.IsBooked)
                    {
                    if (!this._bookedResources.ContainsKey(resource.ZASID))
                        {
                        this._bookedResources.Add(resource.ZASID, new List<KomorkaGrafikaDane>());
                        }

                    // Snapping runs before the clone so the stored booking carries the adjusted
                    // times; it also changes the source item itself.
                    SetChartGridBookedDates(resource, intInterval, beginHour, endHour);

                    b = (KomorkaGrafikaDane)resource.Clone();

                    this._bookedResources[resource.ZASID].Add(b);
                    }
                }

            // Days are expanded first so that the hour pass below also multiplies the new day
            // clones.
            foreach (KomorkaGrafikaDane resource in this._dataSource)
                {
                this.InsertDays(resource, maxDays);
                }

            this._dataSource.AddRange(this._temporaryList);
            this._temporaryList.Clear();

            foreach (KomorkaGrafikaDane resource in this._dataSource)
                {
                this.InsertHours(resource, beginHour, endHour);
                }

            this._dataSource.AddRange(this._temporaryList);
            this._temporaryList.Clear();

            if (intervalInMinutes > 0)
                {
                foreach (KomorkaGrafikaDane resource in this._dataSource)
                    {
                    this.InsertMinutes(resource, intervalInMinutes);
                    }

                this._dataSource.AddRange(this._temporaryList);
                }

            // With a non-zero start hour, cells whose BookingDate falls in hour 0 are removed from
            // the result.
            if (beginHour != 0)
                {
                IList<KomorkaGrafikaDane> temp = new List<KomorkaGrafikaDane>();

                foreach (KomorkaGrafikaDane p in this._dataSource)
                    {
                    if (p.BookingDate.Hour != 0)
                        {
                        temp.Add(p);
                        }
                }

                this._dataSource.Clear();
                this._dataSource.AddRange(temp);
                }

            this._temporaryList.Clear();
            this._bookedResources.Clear();
            // Empties the caller's input list; the result lives only in _dataSource.
            dataSource.Clear();

            return this._dataSource;
        }

        /// <summary>
        /// Changes resource in place. For a minute grid, BookedTo is pulled back one interval so
        /// the end lands on the last occupied cell: 10:00–11:00 at 15 minutes becomes BookedTo
        /// 10:45.
        /// </summary>
        private static void SetChartGridBookedDates(KomorkaGrafikaDane resource, int intervalInMinutes, int beginHour, int endHour)
        {
            if (intervalInMinutes != -1)
                {
                resource.BookedTo = resource.BookedTo.AddMinutes(-intervalInMinutes);
                }

            int h;
            int numOfInterval;

            // The grid times start as copies and stay unsnapped and unclamped when there are no
            // minute cells.
            resource.BookedFromChartGridTime = resource.BookedFrom;
            resource.BookedToChartGridTime = resource.BookedTo;

            if (intervalInMinutes == -1)
                {
                return;
                }

            // Remainders of the minutes against the interval. A non-zero remainder floors the grid
            // time to the previous interval start and drops the seconds: a start of 10:20 at 15
            // minutes gives 10:15, and an end of 10:55 gives 10:45.
            int leftover_12 = resource.BookedFrom.Minute % intervalInMinutes;
            int leftover_23 = resource.BookedTo.Minute % intervalInMinutes;

            //  Jeżeli resztą jest zero to godzina jest
            // wyrównana do sąsiedniego interwału i nie ma
            // potrzeby jej modyfikować. W przeciwnym wypadku
            // wyrównuję ją do wcześniejszego interwału, jeżeli
            // to konieczne to też zmieniam godzinę

            if (leftover_12 != 0)
                {
                h = resource.BookedFrom.Minute - leftover_12;
                numOfInterval = leftover_12 / intervalInMinutes;

                DateTime datetmp_1 = new DateTime(resource.BookedFrom.Year, resource.BookedFrom.Month, resource.BookedFrom.Day, resource.BookedFrom.Hour, h, 0);

                if (numOfInterval != 0)
                    {
                    datetmp_1 = datetmp_1.AddMinutes(-(numOfInterval * intervalInMinutes));
                    }

                resource.BookedFromChartGridTime = datetmp_1;
                }

            // Ten fragment dziala podobnie jak poprzedni

            if (leftover_23 != 0)
                {
                h = resource.BookedTo.Minute - leftover_23;
                numOfInterval = leftover_23 / intervalInMinutes;

                DateTime datetmp_2 = new DateTime(resource.BookedTo.Year, resource.BookedTo.Month, resource.BookedTo.Day, resource.BookedTo.Hour, h, 0);

                if (numOfInterval != 0)
                    {
                    datetmp_2 = datetmp_2.AddMinutes(numOfInterval * intervalInMinutes);
                    }

                resource.BookedToChartGridTime = datetmp_2;
                }
                
            // Jeżeli filtruję wszystkie rezerwacje wychodzące poza zakres godzinowy to ich czas musi się ograniczyć do tego zakresu

            if (beginHour > resource.BookedFrom.Hour)
                {
                // Clamping compares the raw BookedFrom hour, not the snapped grid time; a booking
                // starting at 7:30 with beginHour 8 starts at 8:00 on the grid.
                resource.BookedFromChartGridTime = new DateTime(resource.BookedFrom.Year, resource.BookedFrom.Month, resource.BookedFrom.Day, beginHour, 0, 0);
                }

            if (endHour < resource.BookedTo.Hour)
                {
                // The minute here equals the interval, for example endHour 18 with 15 minutes
                // gives 18:15. An interval of 60 or more carries into the following hours.
                resource.BookedToChartGridTime = new DateTime(resource.BookedTo.Year, resource.BookedTo.Month, resource.BookedTo.Day, endHour, 0, 0).AddMinutes(intervalInMinutes);
                }
            }

        /// <summary>
        /// Adds maxDays - 1 clones with Period shifted by 1 up to maxDays - 1 days; the source item
        /// stays as day 0.
        /// </summary>
        private void InsertDays(KomorkaGrafikaDane gridResource, int maxDays)
        {
            for (int i = 1; i < maxDays; i++)
                {
                KomorkaGrafikaDane temp = (KomorkaGrafikaDane)gridResource.Clone();
                temp.Period = gridResource.Period.AddDays(i);
                this._temporaryList.Add(temp);
                }
            }

        /// <summary>
        /// The source item serves as the hour-0 cell and is not cloned; every other hour in the
        /// range gets a clone with Hour set. Booking is resolved here only for the 0 to 1 hour
        /// range; otherwise IsBooked on the clones is not recomputed in this pass.
        /// </summary>
        private void InsertHours(KomorkaGrafikaDane resource, int beginHour, int endHour)
        {
            for (int i = beginHour; i <= endHour; i++)
                {
                if (i == 0)
                    {
                    if (beginHour == 0 && endHour == 1)
                        {
                        resource.IsBooked = this.IsResourceBooked(resource);
                        }
                    }
                else
                    {
                    KomorkaGrafikaDane r = (KomorkaGrafikaDane)resource.Clone();

                    r.Hour = i;

                    if (beginHour == 0 && endHour == 1)
                        {
                        r.IsBooked = this.IsResourceBooked(r);
                        }

                    this._temporaryList.Add(r);
                    }
                }
            }

        private void InsertMinutes(KomorkaGrafikaDane resource, int intervalInMinutes)
        {
            // Integer division: 15 minutes gives cells at :00, :15, :30 and :45; 25 gives :00 and
            // :25; anything above 60 gives none.
            int numOfCells = 60 / intervalInMinutes;

            for (int i = 0; i < numOfCells; i++)
                {
                int minInterval = intervalInMinutes * i;

                // The :00 cell is the hour cell itself, not a clone, and its Interval is not set
                // here.
                if (minInterval == 0)
                    {
                    resource.IsBooked = this.IsResourceBooked(resource);
                    }
                else
                    {
                    KomorkaGrafikaDane c = (KomorkaGrafikaDane)resource.Clone();

                    c.Interval = minInterval;
                    c.IsBooked = this.IsResourceBooked(c);

                    this._temporaryList.Add(c);
                    }
                }
            }

        /// <summary>
        /// Builds the cell's time from Period's date, Hour, and Interval as minutes, so Hour must
        /// be 0–23 and Interval 0–59 or the DateTime constructor throws. A cell counts as booked
        /// when it equals a booking's snapped grid start or end, or when its BookingDate lies
        /// within BookedFrom to BookedTo inclusive. Example: 10:00–11:00 at 15 minutes marks 10:00,
        /// 10:15, 10:30 and 10:45. The first matching booking in list order wins, and its details
        /// are copied onto the cell.
        /// </summary>
        private bool IsResourceBooked(KomorkaGrafikaDane resource)
        {
            if (!this._bookedResources.ContainsKey(resource.ZASID))
                {
                return false;
                }

            foreach (int key in this._bookedResources.Keys)
                {
                if (key == resource.ZASID)
                    {
                    foreach (KomorkaGrafikaDane r in this._bookedResources[key])
                        {
                        DateTime date = new DateTime(resource.Period.Year, resource.Period.Month, resource.Period.Day, resource.Hour, resource.Interval, 0);

                        // Both flags are overwritten for each booking tried, so after a false
                        // result they both hold false from the last booking compared.
                        resource.PierwszaKomorkaPaska = date == r.BookedFromChartGridTime;
                        resource.OstatniaKomorkaPaska = date == r.BookedToChartGridTime;

                        bool isBooked = false;

                        if (resource.OstatniaKomorkaPaska || resource.PierwszaKomorkaPaska)
                            {
                            isBooked = true;
                            }

                        if (isBooked == false)
                            {
                            if (resource.BookingDate >= r.BookedFrom && resource.BookingDate <= r.BookedTo)
                                {
                                isBooked = true;
                                }
                            }

                        if (isBooked)
                            {
                            resource.BookedFrom = r.BookedFrom;
                            resource.BookedTo = r.BookedTo;

                            resource.RZN_ID = r.RZN_ID;
                            resource.RZL_ID = r.RZL_ID;

                            resource.CzyWymagaObslugi = r.CzyWymagaObslugi;
                            resource.BookingNumber = r.BookingNumber;
                            resource.CustomerName = r.CustomerName;
                            resource.OpisRezerwacji = r.OpisRezerwacji;
                            resource.SposobPotwierdzenia = r.SposobPotwierdzenia;

                            resource.WymagaKontroliGodzinOtwarcia = r.WymagaKontroliGodzinOtwarcia;
                            resource.IsRoom = r.IsRoom;
                            resource.CzyRezerwacjaGrupowa = r.CzyRezerwacjaGrupowa;
                            resource.InterventionName = r.InterventionName;
                            resource.InterventionId = r.InterventionId;

                            resource.CzyAwaria = r.CzyAwaria;

                            resource.KolorRezerwacji = r.KolorRezerwacji;
                            resource.KolorRezerwacjiWgROP = r.KolorRezerwacjiWgROP;
                            resource.KolorRodzajuZasobow = r.KolorRodzajuZasobow;
                            resource.KolorZasobu = r.KolorZasobu;

                            resource.KolejnoscZasobu = r.KolejnoscZasobu;

                            resource.Zaplacony = r.Zaplacony;

                            return true;
                            }

                        }
                    }
                }

            return false;
            }
        }
}
