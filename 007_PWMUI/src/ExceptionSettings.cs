namespace PWMUI
{
    /// <summary>
    /// One exception: a program, by its file name, and whether the user added it ("true") or
    /// it came with the product ("false").
    /// </summary>
    public class ExceptionSettings
    {
        public string Name { get; set; }

        public string Manual { get; set; }
    }
}
