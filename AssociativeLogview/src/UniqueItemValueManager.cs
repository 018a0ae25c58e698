/*
 * Builds the ordered bucket labels for an integer range and maps one value to its bucket label.
 * Both methods use the same label format, so with the same arguments any value at or above Start,
 * or any value at all when Start is positive, gets a label found in MakeItemList's output.
 */
#region Using Directives

using System.Collections;

#endregion

namespace AssociativeLogview
{
    class UniqueItemValueManager
    {
        public static ArrayList MakeItemList(int Start, int End, int Increment, string Postfix)
        {
            ArrayList Result = new ArrayList();
            // The "<Start" underflow bucket exists only when Start is positive, matching
            // MakeIdentString.
            if (Start > 0)
            {
                Result.Add(new UniqueItemValue($"<{Start}{Postfix}"));
            }
            // For example, Start 0, End 30 and Increment 10 give "0-9", "10-19" and "20-29".
            for (int i = Start; i < End; i += Increment)
            {
                if (Increment > 1)
                {
                    Result.Add(new UniqueItemValue($"{i}-{i + Increment - 1}{Postfix}"));
                }
                else
                {
                    Result.Add(new UniqueItemValue($"{i}{Postfix}"));
                }
            }
            // The overflow bucket is always added, such as ">29" for End 30.
            Result.Add(new UniqueItemValue($">{End - 1}{Postfix}"));
            return Result;
        }
        public static string MakeIdentString(int Value, int Start, int End, int Increment, string Postfix)
        {
            if ((Start > 0) && (Value < Start))
            {
                return $"<{Start}{Postfix}";
            }
            if (Value < End)
            {
                if (Increment > 1)
                {
                    // Rounds down to Start plus a multiple of Increment, as MakeItemList steps. For
                    // example, 57 with Start 0 and Increment 10 gives "50-59".
                    int Low = Start + (Value - Start) / Increment * Increment;
                    return ($"{Low}-{Low + Increment - 1}{Postfix}");
                }
                return ($"{Value}{Postfix}");
            }
            return ($">{End - 1}{Postfix}");
        }
    }
}
