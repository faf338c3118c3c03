/*
 * Reservation logic over DLReservation that keeps two lists. The full loaded set goes to
 * VarObject.g_ReservationInfo.m_ReservationList, where other code reading VarObject sees it. The
 * part visible to the login store goes to the public m_ReservationList. The loading GetData fills
 * both from the data layer. The search overload filters the shared list in memory without a query,
 * so it finds nothing until a load has run. SaveData checks the store, saves one reservation and
 * mirrors the change into both lists by Item_CODE.
 */
using Retail.DataLayer;
using Retail.Object;
using System;
using System.Collections.Generic;
using System.Linq;
using Retail.DataAccess;

namespace Retail.BusinessLayer
{
    public class BLReservation : IBizLayer
    {
        private DLReservation m_DLReservation;
        public List<Reservation> m_ReservationList;

        public BLReservation()
        {
            try
            {
                m_DLReservation = new DLReservation();
                m_ReservationList = new List<Reservation> ();
            }
            catch (Exception)
            {

                throw;
            }
        }

        public BLReservation( IAccessLayer iaccesslayer )
        {
            try
            {
                m_DLReservation = new DLReservation( iaccesslayer );
                m_ReservationList = new List<Reservation> ();
            }
            catch (Exception)
            {

                throw;
            }
        }

        public object GetData()
        {
            // Loads every store, item and hide value, with no category filter.
            return this.GetData( "%", null, false, "%", "%" );
        }

        public object GetData( string storecode, string largeCategoryCode = null, bool isFromPOS = false, string itemCode = "%", string hide = "%" )
        {
            try
            {
                m_ReservationList.Clear();

                // storecode, itemCode, isFromPOS and hide go to the query; largeCategoryCode is
                // applied afterwards in memory.
                List<Reservation> reservationList = (List<Reservation>)m_DLReservation.GetData(storecode, itemCode, isFromPOS, hide);

                // A null, blank or "%" category means no filter; e.g. "A" keeps only reservations
                // whose LargeCategoryCode is exactly "A".
                if( !string.IsNullOrWhiteSpace( largeCategoryCode ) && largeCategoryCode != "%"  )
                {
                    reservationList =  reservationList.Where( m => m.LargeCategoryCode == largeCategoryCode).ToList();
                }

                // The shared list receives every row that passes the category filter, before the
                // store filter. It can therefore hold other stores' reservations that
                // m_ReservationList leaves out.
                VarObject.g_ReservationInfo.m_ReservationList = reservationList;

                foreach (Reservation reservation in VarObject.g_ReservationInfo.m_ReservationList)
                {
                    if (reservation.AdminStore.Equals(VarObject.g_StoreInfo.m_LoginStore.Store_CODE)
                    ||  VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000"))
                    {
                        m_ReservationList.Add( reservation );
                    }
                }

                return m_ReservationList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public object GetData(string searchtext, bool isallsearch, string x = null)
        {
            try
            {
                m_ReservationList.Clear();

                foreach (Reservation reservation in VarObject.g_ReservationInfo.m_ReservationList)
                {
                    // isallsearch lets every store's rows through; otherwise AdminStore must equal
                    // the login store. Here, unlike the load, login store "1000" gets no
                    // exception.
                    if (isallsearch || reservation.AdminStore.Equals(VarObject.g_StoreInfo.m_LoginStore.Store_CODE))
                    {
                        // An empty or "%" search text matches every row that reaches this point.
                        if (string.IsNullOrEmpty(searchtext) || searchtext.Equals("%"))
                        {
                            m_ReservationList.Add( reservation );
                        }
                        else
                        {
                            // A row passes when searchtext occurs in Item_CODE, or failing that in
                            // ItemName. IndexOf(string) is case-sensitive, so "ab" does not match
                            // the code "XAB1".
                            if ((reservation.Item_CODE.IndexOf(searchtext).Equals(-1)))
                            {
                                if ((reservation.ItemName.IndexOf(searchtext).Equals(-1)))
                                {
                                    continue;
                                }
                            }
                            m_ReservationList.Add( reservation );
                        }
                    }
                }

                return m_ReservationList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {
            try
            {
                Reservation reservation = obj as Reservation;

                // Only login store "1000" may save a reservation administered by another store;
                // others get the message for key "3003" before any save.
                if (!VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000")
                    && !VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals(reservation.AdminStore))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("3003"));
                }

                // The state is taken before the save, so the switch follows the state the caller
                // set.
                E_RowState state = reservation.RowState;

                m_DLReservation.SaveData(reservation);

                int idx;

                switch (state)
                {
                    case E_RowState.Insert:
                        // The insert goes into both lists even when its category would have been
                        // filtered out of the last load.
                        VarObject.g_ReservationInfo.m_ReservationList.Add( reservation );
                        m_ReservationList.Add( reservation );
                        break;

                    case E_RowState.Update:
                        idx = VarObject.g_ReservationInfo.m_ReservationList.FindIndex(p => p.Item_CODE == reservation.Item_CODE);
                        // The store list is only updated when the shared list has the code, so a
                        // row found only in m_ReservationList is not replaced.
                        if( idx != -1 )
                        {
                            VarObject.g_ReservationInfo.m_ReservationList.RemoveAt(idx);
                            VarObject.g_ReservationInfo.m_ReservationList.Insert(idx, reservation);

                            idx = m_ReservationList.FindIndex(p => p.Item_CODE == reservation.Item_CODE);
                            if (idx < 0) break;
                            m_ReservationList.RemoveAt(idx);
                            m_ReservationList.Insert(idx, reservation);
                        }
                        break;

                    case E_RowState.Delete:
                        // A code missing from the shared list leaves both lists as they are, and
                        // one missing from the store list leaves that list; the database delete
                        // has succeeded.
                        idx = VarObject.g_ReservationInfo.m_ReservationList.FindIndex(p => p.Item_CODE == reservation.Item_CODE);
                        if (idx < 0) break;
                        VarObject.g_ReservationInfo.m_ReservationList.RemoveAt(idx);

                        idx = m_ReservationList.FindIndex(p => p.Item_CODE == reservation.Item_CODE);
                        if (idx < 0) break;
                        m_ReservationList.RemoveAt(idx);
                        break;
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        public object NewItem()
        {
            try
            {
                Reservation reservation = new Reservation();
                reservation.RowState = E_RowState.Insert;
                return reservation;
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
