using System;
using System.Windows;

namespace Ovik.Model
{
    /// <summary>
    /// Conversion options for our viewmodel.
    /// </summary>
    public class ConversionOptions
    {
    }
}
