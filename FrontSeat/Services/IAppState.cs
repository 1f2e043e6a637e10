namespace FrontSeat.Services
{
    /// <summary>
    /// Contract with two app actions, Rate and Close, each taking no arguments and returning
    /// nothing.
    /// </summary>
    public interface IAppState
    {
        void Rate();
        void Close();
    }
}
