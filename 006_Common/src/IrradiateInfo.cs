/*
 * Holds four strings named date, voltage, current and time as plain get/set properties. There is
 * no parsing or checking, and each value is null until it is set.
 */
namespace LanvoTor
{
    public class IrradiateInfo
    {
        private string _Date;
        private string _Voltage;
        private string _Current;
        private string _Time;


        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }

        public string Voltage
        {
            get { return _Voltage; }
            set { _Voltage = value; }
        }

        public string Current
        {
            get { return _Current; }
            set { _Current = value; }
        }

        public string Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
    }
}
