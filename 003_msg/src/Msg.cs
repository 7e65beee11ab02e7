namespace msg
{
    /// <summary>
    /// Message kinds for DisplayMessage.ShowMessage; the values are its codes (0 error, 2 alert)
    /// </summary>
    public class Msg
    {
        public enum msgType
        {
            Failure = 0,
            Warning = 2
        }
    }
}
