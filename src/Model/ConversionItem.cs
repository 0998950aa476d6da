namespace Ovik.Model
{
    /// <summary>
    /// Basic representation of a conversion.
    /// </summary>
    public class ConversionItem
    {
    }
}
