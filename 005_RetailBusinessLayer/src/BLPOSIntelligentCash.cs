/*
 * Builds the quick-tender amounts offered for a cash payment: the exact amount, amounts rounded up
 * to the smaller denominations, and each denomination larger than the amount.
 * MakeIntelligentCashButton clears the shared IntelligentAmountList and puts the exact amount
 * first. It sorts the unit list in place and calls SetIntelligentAmountList, which adds rounded-up
 * candidates from the fractional part and from each trailing group of integer digits. It then
 * appends every unit above the amount. GetIntelligentAmount returns each candidate as a string,
 * and CreateButton turns each distinct amount into a CodeNameValue whose Name is the rounded
 * amount text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.AccessControl;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Instance for intelligent cash
    /// </summary>
    public class BLPOSIntelligentCash
    {
        /// <summary>
        /// Instance initialize
        /// </summary>
        public BLPOSIntelligentCash()
        {
            try
            {
                Control_Init();
            }
            catch { throw; }
        }

        /// <summary>
        /// Collects the candidate amounts for one MakeIntelligentCashButton call. It is cleared at
        /// the start of every call, so calls must not overlap on one instance. Order of insertion
        /// is the order of the buttons.
        /// </summary>
        private List<decimal> IntelligentAmountList { get; set; }

        #region IPOSMainFormBiz Members
        /// <summary>
        /// Control Init
        /// </summary>
        private void Control_Init()
        {
            try
            {
                Create_Events();

                IntelligentAmountList = new List<decimal>();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Create Events
        /// </summary>
        private void Create_Events()
        {
        }
        #endregion
        /// <summary>
        /// Create and return Intelligent button 
        /// haulage more than the minimum amount
        /// </summary>
        /// <param name="amountunitlist">Amount unit list</param>
        /// <param name="payamount">Pay amount</param>
        /// <returns>List<CodeNameValue></returns>
        public object MakeIntelligentCashButton(List<decimal> amountunitlist, decimal payamount, int pointcount)
        {
            try
            {
                // Zero or negative amounts produce no buttons, and the caller receives null rather
                // than an empty list.
                if (payamount <= 0) return null;

                // The exact pay amount is always the first candidate, so the first button tenders
                // exactly what is owed.
                IntelligentAmountList.Clear();
                IntelligentAmountList.Add(payamount);

                // List.Sort reorders the caller's list itself, so the caller sees its units in
                // ascending order afterwards.
                amountunitlist.Sort((decimal p1, decimal p2) =>
                {
                    return p1.CompareTo(p2);
                });

                // For 23.45 with units 0.5, 1, 5, 10, 50 and 100 (assuming RoundAmount yields
                // "23.45" and units print without decimals), this adds 23.5, 24, 25, 30 and 50.
                SetIntelligentAmountList(Util.ConvertUtil.Instance.ToDouble(payamount), amountunitlist, pointcount);

                // Adds every denomination strictly above the amount as a single-note option. In
                // the example this adds 50 and 100.
                foreach (decimal amount in amountunitlist.Where(P => P > payamount)) {

                    IntelligentAmountList.Add(amount);
                }

                List<Object.CodeNameValue> buttonlist = new List<Retail.Object.CodeNameValue>();

                // Distinct removes repeats such as the second 50 in the example, keeping
                // first-seen order: 23.45, 23.5, 24, 25, 30, 50, 100.
                foreach (decimal amount in IntelligentAmountList.Distinct()) {

                    buttonlist.Add(CreateButton(amount, pointcount));
                }

                return buttonlist;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Set Intelligent Amount List
        /// </summary>
        /// <param name="amount">amount</param>
        /// <param name="amountunitlist">Amount unit list</param>
        /// <param name="pointcount">Point count</param>
        private void SetIntelligentAmountList(double amount, List<decimal> amountunitlist, int pointcount)
        {
            try
            {
                // The amount is rounded to pointcount decimals and thousands separators are
                // stripped, so the digit-position logic below works on plain digits.
                string amountString = Util.ConvertUtil.Instance.RoundAmount(amount, pointcount, Object.LoginSystem.Instance.RountType1).Replace(",", "");

                if (amountString.IndexOf(".") > -1)                 //小数点以下有值
                {
                    string amount1 = amountString.Split('.')[0];    //小数点以上的值
                    // The fraction is rebuilt as "0.xx", so it can be compared with units below 1.
                    // For example, "23.45" gives amount1 "23" and amount2 "0.45".
                    string amount2 = string.Format("0.{0}", amountString.Split('.')[1]);    //小数点以下的值

                    // A fraction that rounds to zero, such as "23.00", adds no fractional or
                    // next-integer candidates.
                    if (Util.ConvertUtil.Instance.ToDouble(amount2, 0) != 0)
                    {
                        amountunitlist.ForEach(P =>
                            {
                                if (P < 1)
                                {
                                    // Length 0 limits the result below 10^0 = 1, so only sub-unit
                                    // multiples that stay within the fraction qualify. For 0.45
                                    // with unit 0.5 this returns "0.5".
                                    string amount3 = GetIntelligentAmount(Util.ConvertUtil.Instance.ToDouble(amount2), Util.ConvertUtil.Instance.ToDouble(P), 0);

                                    if (amount3.Length > 0)
                                    {
                                        // Swaps the leading "0." for the integer part, turning
                                        // "0.5" into "23.5".
                                        IntelligentAmountList.Add(Util.ConvertUtil.Instance.ToDecimal(amount3.Replace("0.", string.Format("{0}.", amount1))));
                                    }
                                }
                            });

                        // Rounding up to the next whole number, 24 for 23.45, is offered whenever
                        // there is a non-zero fraction.
                        IntelligentAmountList.Add(Util.ConvertUtil.Instance.ToDecimal(amount1) + 1);    //金额整数部分加一
                    }

                    // From here on only the integer digits are processed.
                    amountString = amount1; //有小数点，金额取整数部分
                }

                int position = 1;

                // Walks from the last digit leftwards. position counts how many trailing digits
                // are taken, and i is always length minus position.
                for (int i = amountString.Length - 1; i >= 0; i--)                   //整数部分，循环            
                {
                    // Substring(i, position) takes the trailing position digits. For "23" this
                    // gives "3" and then "23".
                    string partialAmount = amountString.Substring(i, position);     //整数部分，取一位数

                    amountunitlist.ForEach(
                        P =>
                        {
                            // Only units above 1 whose printed width matches the digit group are
                            // tried. A one-digit group uses 5, and a two-digit group uses 10 and
                            // 50.
                            if (P > 1 && Util.ConvertUtil.Instance.ToString(P).Length == partialAmount.Length)
                            {
                                string amount3 = GetIntelligentAmount(Util.ConvertUtil.Instance.ToDouble(partialAmount),
                                                                      Util.ConvertUtil.Instance.ToDouble(P), position);

                                if (amount3.Length > 0)
                                {
                                    // The untouched leading digits are put back in front of the
                                    // rounded tail. For "23", the tail "3" with unit 5 becomes
                                    // "2"+"5" = 25. The group "23" with unit 10 gives "30".
                                    IntelligentAmountList.Add(Util.ConvertUtil.Instance.ToDecimal(amountString.Substring(0, i) + amount3));
                                }
                            }
                        });

                    position++;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Get Intelligent Amount
        /// </summary>
        /// <param name="amount">amount</param>
        /// <param name="unit">unit</param>
        /// <param name="length">length</param>
        /// <returns>string</returns>
        private string GetIntelligentAmount(double amount, double unit, int length)
        {
            try
            {
                // A zero digit group is already round, so no candidate is offered.
                if (amount == 0) return "";

                double intelligentamount = 0;

                // Only the first ten multiples of the unit are tried. A unit too small to exceed
                // the amount within ten steps yields nothing.
                for (int i = 1; i <= 10; i++)
                {
                    intelligentamount = Math.Round(unit * i, 2, MidpointRounding.AwayFromZero);

                    // If a multiple hits the amount exactly, that amount is already a round number
                    // for this unit, so nothing is added.
                    if (intelligentamount == amount) return "";     //相等，舍去

                    // The first multiple above the amount is kept only while it stays within the
                    // digit width (below 10^length). For 23 with unit 50, the result 50 is below
                    // 100 and is kept.
                    if (intelligentamount > amount && intelligentamount < Math.Pow(10, length))
                    {
                        return intelligentamount.ToString();
                    }
                }

                return "";
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Create button 
        /// </summary>
        /// <param name="amount">Amount</param>
        /// <returns>CodeNameValue</returns>
        private Object.CodeNameValue CreateButton(decimal amount, int pointcount)
        {
            try
            {
                // The button's Name is the amount rounded with the system rounding type. It is the
                // only field set, so it also carries the value when pressed.
                return new Retail.Object.CodeNameValue()
                {
                    Name = Util.ConvertUtil.Instance.RoundAmount(amount, pointcount, Object.LoginSystem.Instance.RountType1).ToString()
                };
            }
            catch
            {
                throw;
            }
        }
    }
}
