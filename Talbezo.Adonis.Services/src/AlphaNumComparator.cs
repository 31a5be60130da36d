/*
 * Supplies natural-order comparers that split strings into runs of digits and runs of non-digits
 * and compare digit runs as integers. The treatment and unit-plot comparers build a name string
 * and delegate to that logic.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using System.Collections.Generic;

namespace Talbezo.Adonis.Services
{
    public class AlphaNumComparator : IComparer<String>
    {
        #region IComparer<string> Membres

        /// <summary>
        /// Walks both strings in step, cutting one chunk from each per pass. For "A10" against
        /// "A9", the chunks "A" are equal, then 10 is compared with 9 numerically, so "A10" sorts
        /// after "A9", unlike ordinal order.
        /// </summary>
        public int Compare(string s1, string s2)
        {
            if (s1 == null)
            {
                return 0;
            }

            if (s2 == null)
            {
                return 0;
            }

            int thisLength = s1.Length;
            int thatLength = s2.Length;
            int thisMarker = 0;
            int thatMarker = 0;

            while ((thisMarker < thisLength) && (thatMarker < thatLength))
            {
                char thisCh = s1[thisMarker];
                char thatCh = s2[thatMarker];
                char[] thisChunk = new char[thisLength];
                int thisLoc = 0;
                char[] thatChunk = new char[thatLength];
                int thatLoc = 0;

                // A chunk keeps collecting characters while each one has the same digit/non-digit
                // kind as its first character, or until the string ends.
                do
                {
                    thisChunk[thisLoc++] = thisCh;
                    thisMarker++;

                    if (thisMarker >= thisLength)
                    {
                        break;
                    }
                    thisCh = s1[thisMarker];
                } while (Char.IsDigit(thisCh) == Char.IsDigit(thisChunk[0]));

                do
                {
                    thatChunk[thatLoc++] = thatCh;
                    thatMarker++;

                    if (thatMarker >= thatLength)
                    {
                        break;
                    }
                    thatCh = s2[thatMarker];
                } while (Char.IsDigit(thatCh) == Char.IsDigit(thatChunk[0]));

                string thisStr = new string(thisChunk);
                string thatStr = new string(thatChunk);

                // If both chunks contain numeric characters, sort them numerically
                int result;
                // Mixed chunks, or two text chunks, fall back to culture-sensitive string
                // comparison.
                if (Char.IsDigit(thisChunk[0]) && Char.IsDigit(thatChunk[0]))
                {
                    int thisNumericChunk = Int32.Parse(thisStr);
                    int thatNumericChunk = Int32.Parse(thatStr);
                    result = thisNumericChunk.CompareTo(thatNumericChunk);
                }
                else
                {
                    result = thisStr.CompareTo(thatStr);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            // All compared chunks were equal, so the shorter string sorts first: "A1" comes before
            // "A1B".
            return thisLength - thatLength;
        }

        #endregion
    }

    public class PuComparator : IComparer<ParcelleUnitaire>
    {
        private AlphaNumComparator compar = new AlphaNumComparator();

        public int Compare(ParcelleUnitaire pu1, ParcelleUnitaire pu2)
        {
            // The key combines treatment name and plot number, so "T2(10)" sorts after "T2(9)" and
            // plots group by treatment, then by number.
            string s1 = pu1.Traitement.Nom + "(" + pu1.Numero + ")";
            string s2 = pu2.Traitement.Nom + "(" + pu2.Numero + ")";
            return compar.Compare(s1, s2);
        }
    }

    public class TraitementComparator : IComparer<Traitement>
    {
        private AlphaNumComparator compar = new AlphaNumComparator();

        public int Compare(Traitement trait1, Traitement trait2)
        {
            // Orders treatments by name only, using the same numeric-aware rule.
            return compar.Compare(trait1.Nom, trait2.Nom);
        }
    };
}
