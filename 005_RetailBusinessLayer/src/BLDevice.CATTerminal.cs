/*
 * Sums amount and tax values over the lines of a POSH and returns the total as text; a numeric
 * Type picks which lines count and which values are added. A single shared object is handed out
 * through the static Instance property, built on first read and reused after that. The constructor
 * is also public, so other instances can be made. The class keeps no state beyond that shared
 * reference.
 */
namespace Retail.BusinessLayer
{
    using Retail.Object;
    using System;

    public class CATTerminal
    {
        private static CATTerminal m_CATTerminal = null;

        public CATTerminal()
        {
        }

        public static CATTerminal Instance
        {
            get
            {
                if (m_CATTerminal == null)
                {
                    m_CATTerminal = new CATTerminal();
                }
                return m_CATTerminal;
            }
        }

        /// <summary>
        /// Type selects the sum. Type 0 adds Amount and Tax of every line, 1 adds Amount of lines
        /// with Tax above 0, 2 adds Amount and Tax of those lines, 3 adds Tax of every line, and 4
        /// adds Amount of lines with Tax equal to 0. Any other Type returns "0". For lines (Amount
        /// 10, Tax 1) and (5, 0), the results are 16, 10, 11, 1 and 5. A line with negative Tax is
        /// counted only by types 0 and 3.
        /// </summary>
        public string TAXFreeAmount(POSH POSH, int Type)
        {
            try
            {
                decimal amount = 0M;
                switch (Type)
                {
                    case 0:
                        foreach (POSD posd in POSH.POSDList)
                        {
                            amount = amount + Convert.ToDecimal(posd.Amount) + Convert.ToDecimal(posd.Tax);
                        }
                        break;

                    case 1:
                        foreach (POSD posd in POSH.POSDList)
                        {
                            if (Convert.ToDecimal(posd.Tax) > 0M)
                            {
                                amount += Convert.ToDecimal(posd.Amount);
                            }
                        }
                        break;

                    case 2:
                        foreach (POSD posd in POSH.POSDList)
                        {
                            if (Convert.ToDecimal(posd.Tax) > 0M)
                            {
                                amount = (amount + Convert.ToDecimal(posd.Amount)) + Convert.ToDecimal(posd.Tax);
                            }
                        }
                        break;

                    case 3:
                        foreach (POSD posd in POSH.POSDList)
                        {
                            amount += Convert.ToDecimal(posd.Tax);
                        }
                        break;

                    case 4:
                        foreach (POSD posd in POSH.POSDList)
                        {
                            if (Convert.ToDecimal(posd.Tax) == 0M)
                            {
                                amount += Convert.ToDecimal(posd.Amount);
                            }
                        }
                        break;
                }
                return Convert.ToString(amount);
            }
            catch
            {
                // Any exception, such as a null POSH or a value Convert.ToDecimal cannot read,
                // yields null rather than a partial total, so callers must check for null.
                return null;
            }
        }
    }
}
