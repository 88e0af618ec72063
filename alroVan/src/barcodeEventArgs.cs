/*
 * Carries one barcode string for handlers of the barcodeChanged event.
 */
using System;

namespace alroVan
{
    public class barcodeEventArgs : EventArgs
    {
        public barcodeEventArgs(string _barcode)
        {
            barcode = _barcode;
        }
        public string barcode { get; set; }
    }
}
