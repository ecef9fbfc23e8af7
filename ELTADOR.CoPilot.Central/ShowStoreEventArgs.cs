/*
 * Two EventArgs subclasses that pass a StoreContent or a ProductType from the code raising an
 * event to its handlers; each keeps the value given to its constructor.
 */
using System;
using ELTADOR.Business;

namespace ELTADOR.CoPilot.Central
{
   public class ShowStoreEventArgs : EventArgs
   {
        private StoreContent _content;

        /// <summary>
        /// Stores the reference as given, even null; the public setter lets a handler swap it for
        /// another.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public ShowStoreEventArgs(StoreContent contentToShow) : base()
            {_content = contentToShow;}

        public  StoreContent Content
        {
            get { return _content; }
            set { _content = value;}
        }

        
   }


    public class ShowContentEventArgs : EventArgs
    {
        public ELTADOR.Business.ProductType Type;
        public ShowContentEventArgs(ELTADOR.Business.ProductType type):base() 
        { Type = type; }
    }
}
