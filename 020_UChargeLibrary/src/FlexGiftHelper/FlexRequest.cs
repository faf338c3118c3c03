/*
 * Holds the inputs of one gift-card transaction as settable values: card number, expiry, magnetic
 * data, a swiped flag, an amount, a point count with a flag for processing points, and employee,
 * invoice and reference numbers. They mirror the matching parameters of
 * FlexgiftService.ProcessFlexgiftTransaction. No setter checks its value.
 */
using System;

namespace UChargeLibrary.FlexGiftHelper
{
    public class FlexRequest
    {
        /// <summary>
        /// String fields start as String.Empty, so a getter returns null only after null has been
        /// set explicitly.
        /// </summary>
        private string _cardNo = String.Empty;
        private string _expDate = String.Empty;
        private string _magData = String.Empty;
        private string _empNo = String.Empty;
        private string _invNo = String.Empty;
        private string _refNo = String.Empty;
        private bool _isSwiped;
        /// <summary>
        /// Written through SetAmount and read through GetAmount, so callers pass a double while
        /// readers get a decimal.
        /// </summary>
        private decimal _amount;
        private int _point;
        private bool _isProcessPoint;

        public string CardNo
        {
            get
            {
                return _cardNo;
            }
            set
            {
                _cardNo = value;
            }
        }

        public string ExpDate
        {
            get
            {
                return _expDate;
            }
            set
            {
                _expDate = value;
            }
        }

        public string MagData
        {
            get
            {
                return _magData;
            }
            set
            {
                _magData = value;
            }
        }

        public bool IsSwiped
        {
            get
            {
                return _isSwiped;
            }
            set
            {
                _isSwiped = value;
            }
        }

        public decimal GetAmount
        {
            get
            {
                return _amount;
            }
        }

        public double SetAmount
        {
            set
            {
                // Convert.ToDecimal throws OverflowException for NaN, infinities or values beyond
                // decimal's range; e.g. 12.5 is stored as 12.5m.
                this._amount = Convert.ToDecimal(value);
            }
        }

        public int Point
        {
            get
            {
                return _point;
            }
            set
            {
                _point = value;
            }
        }

        public string EmpNo
        {
            get
            {
                return _empNo;
            }
            set
            {
                _empNo = value;
            }
        }

        public string InvNo
        {
            get
            {
                return _invNo;
            }
            set
            {
                _invNo = value;
            }
        }

        public string RefNo
        {
            get
            {
                return _refNo;
            }
            set
            {
                _refNo = value;
            }
        }

        public bool IsProcessPoint
        {
            get
            {
                return _isProcessPoint;
            }
            set
            {
                _isProcessPoint = value;
            }
        }
    }
}
