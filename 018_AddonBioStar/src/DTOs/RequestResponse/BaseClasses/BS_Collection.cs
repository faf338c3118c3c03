/*
 * Generic list wrapper pairing a row list with a total count kept as a string.
 */
using System.Collections.Generic;

namespace Addon.BioStar.DTOs.RequestResponse.BaseClasses
{
    public class BS_Collection<T> where T: class
    {
        /// <summary>
        /// Starts with an empty list and Total "0", so an unfilled collection reads as zero rows
        /// rather than null.
        /// </summary>
        public BS_Collection()
        {
            this.Rows = new List<T>();
            this.Total = "0";
        }

        public string Total { get; set; }
        public List<T> Rows { get; set; }
    }
}
