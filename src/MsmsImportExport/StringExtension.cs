/*
 * String helpers that cut text by length or around the first occurrence of a character. When that
 * character is absent, BeforeFirst and AfterFirst return an empty string rather than the whole
 * text.
 */
namespace MsmsImportExport
{
    internal static class StringExtension
    {
        public static string Left(this string text, int length)
        {
            return text.Substring(0, length);
        }

        public static string Right(this string text, int length)
        {
            return text.Substring(text.Length - length, length);
        }

        public static string BeforeFirst(this string text, char value)
        {
            var result = string.Empty;
            var position = text.IndexOf(value);
            if (position > -1)
            {
                result = text.Left(position);
            }
            return result;
        }

        public static string AfterFirst(this string text, char value)
        {
            var result = string.Empty;
            var position = text.IndexOf(value);
            if (position > -1)
            {
                // For "a=b" and '=', position is 1, so Right takes 3 - 1 - 1 = 1 character, giving
                // "b".
                result = text.Right(text.Length - position - 1);
            }
            return result;
        }
    }
}
