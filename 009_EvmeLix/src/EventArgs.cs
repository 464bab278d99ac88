using System;

namespace EvmeLix
{
    public class EventArgs<T> : EventArgs
    {
        public T Data { get; private set; }

        public EventArgs(T data)
        {
            Data = data;
        }
    }

    public class EventArgs<T1, T2> : EventArgs
    {
        public T1 Data1 { get; private set; }
        public T2 Data2 { get; private set; }

        public EventArgs(T1 data1, T2 data2)
        {
            Data1 = data1;
            Data2 = data2;
        }
    }

    public class ExceptionArgs : EventArgs<Exception>
    {
        public ExceptionArgs(Exception ex) : base(ex)
        {
        }
    }
}
