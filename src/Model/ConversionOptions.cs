using System;
using System.Windows;
using EventHandler = System.EventHandler;

namespace Ovik.Model
{
    /// <summary>
    /// Conversion options for our viewmodel.
    /// </summary>
    public class ConversionOptions
    {
    }
}
