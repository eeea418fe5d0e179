namespace Extensions
{
    public static class ArrayExtensions
    {
        // sets every element of the array to value
        public static void Fill<T>(this T[] array, T value)
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = value;
            }
        }
    }
}
