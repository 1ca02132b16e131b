// The listener a WinFunction instance joins to answer the pre-parse of a predefined default value ("{...}") before
// the ParsePredefineDefaultValue handlers: the data-binding layer's single instance holds it.
using System;

namespace ZalveZa.Helper
{
    public delegate object PreParsePredefineDefaultValueEventHandler(string initID, PreParsePredefineDefaultValueEventArgs e);

    public class PreParsePredefineDefaultValueEventArgs : EventArgs
    {
    }

    public class PredefinedDefaultValueListener
    {
        public event PreParsePredefineDefaultValueEventHandler PreParsePredefineDefaultValue;
    }

    public class DataBindingLogicalLayer
    {
        public static readonly DataBindingLogicalLayer Instance = new DataBindingLogicalLayer();

        public readonly PredefinedDefaultValueListener PredefinedDefaultValueListener = new PredefinedDefaultValueListener();
    }
}
