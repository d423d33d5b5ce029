/*
 * Event data that carries one action of type T to a handler.
 */
using System;
using System.Text;

namespace BRIRIVEL.Encoder.Produkce.Classes.Action
{
    public class EditActionEventArgs<T>: EventArgs
    {
        public T Action { get; set; }

        public EditActionEventArgs()
        {
        }
    }
}
