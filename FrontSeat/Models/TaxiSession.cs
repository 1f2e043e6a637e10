/*
 * Groups one session's date, its list of payments and its route.
 */
using System;
using System.Collections.Generic;

namespace FrontSeat.Models
{
    public class TaxiSession
    {
        public DateTime SessionDate { get; set; }

        public List<Payment> Payments { get; set; }

        public Routes RouteInfo { get; set; }

        /// <summary>
        /// True only when all four location strings of RouteInfo are non-null and non-empty.
        /// RouteInfo must be set first, because it is dereferenced without a null check.
        /// </summary>
        public bool HasRouteInfo => RouteValid();

        private bool RouteValid()
        {
            if (!isPropValid(RouteInfo.EndLocation) || !isPropValid(RouteInfo.EndProvince) ||
                !isPropValid(RouteInfo.StartLocation) || !isPropValid(RouteInfo.StartProvince))
            {
                return false;
            }
            return true;
        }

        private bool isPropValid(string prop)
        {
            if (prop == null || prop == "")
            {
                return false;
            }
            return true;
        }
    }
}
