/*
 * Generic row list with a total, starting as an empty list and the string "0" rather than null.
 */
using System.Collections.Generic;

namespace VelveTro.BioStar.DTOs.RequestResponse.BaseClasses
{
    public class BS_Collection<T> where T:class
    {
        public BS_Collection()
        {
            this.Rows = new List<T>();
            this.Total = "0";
        }
        public string Total { get; set; }
        public  List<T> Rows { get; set; }
    }


}
