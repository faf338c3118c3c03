/*
 * Exposes Utility's card-number checks and its swipe and track parsing as public static methods.
 * Each method is a single pass-through call that keeps no state.
 */
using System;

namespace ObvoTro
{
    /// <summary>
    /// Public facade that forwards to Utility. Behaviour on null or malformed input is
    /// whatever those methods do.
    /// </summary>
    public class UtilityAPI
    {
        /// <summary>
        /// The seven IsValid methods each return Utility's result for one brand unchanged. None
        /// normalises the input first, so spaces or dashes reach Utility as given.
        /// </summary>
        public static bool IsValidVisaCard(String cardNum)
        {
            return Utility.IsValidVisaCard(cardNum);
        }

        public static bool IsValidMasterCard(String cardNum)
        {
            return Utility.IsValidMasterCard(cardNum);
        }

        public static bool IsValidAmexCard(String cardNum)
        {
            return Utility.IsValidAmexCard(cardNum);
        }

        public static bool IsValidDinersClubCard(String cardNum)
        {
            return Utility.IsValidDinersClubCard(cardNum);
        }

        public static bool IsValidDiscoverCard(String cardNum)
        {
            return Utility.IsValidDiscoverCard(cardNum);
        }

        public static bool IsValidJcbCard(String cardNum)
        {
            return Utility.IsValidJcbCard(cardNum);
        }

        public static bool IsValidCupCard(String cardNum)
        {
            return Utility.IsValidCupCard(cardNum);
        }

        /// <summary>
        /// The two swipe methods pass the raw swipe text to Utility and return its extracted track
        /// string unchanged.
        /// </summary>
        public static string ExtractTrack1DataFromSwipedCard(String swipedCardInfo)
        {
            return Utility.ExtractTrack1DataFromSwipedCard(swipedCardInfo);
        }

        public static string ExtractTrack2DataFromSwipedCard(String swipedCardInfo)
        {
            return Utility.ExtractTrack2DataFromSwipedCard(swipedCardInfo);
        }

        /// <summary>
        /// Returns Utility's CardIssuer value for the number; no IsValid check is run first here.
        /// </summary>
        public static CardIssuer ExtractCardIssuer(String cardNum)
        {
            return Utility.ExtractCardIssuer(cardNum);
        }

        /// <summary>
        /// No wrapper catches exceptions, so whatever Utility throws on a malformed track string
        /// reaches the caller directly.
        /// </summary>
        public static String ExtractCardHolderNameFromTrack1Data(String track1Data)
        {
            return Utility.ExtractCardHolderNameFromTrack1Data(track1Data);
        }

        public static string ExtractExpDateFromTrack1Data(String track1Data)
        {
            return Utility.ExtractExpDateFromTrack1Data(track1Data);
        }

        public static string ExtractExpDateFromTrack2Data(String track2Data)
        {
            return Utility.ExtractExpDateFromTrack2Data(track2Data);
        }

        public static string ExtractCardNumFromTrack1Data(String track1Data)
        {
            return Utility.ExtractCardNumFromTrack1Data(track1Data);
        }

        public static string ExtractCardNumFromTrack2Data(String track2Data)
        {
            return Utility.ExtractCardNumFromTrack2Data(track2Data);
        }

    }
}
