namespace Brarovo.Softphone.Host
{
    /// <summary>
    /// An incoming call as pjsua announces it: the caller's number and display name.
    /// </summary>
    internal sealed class IncomingCall
    {
        public IncomingCall(string number, string name)
        {
            Number = number;
            Name = name;
        }

        public string Number { get; }

        public string Name { get; }
    }
}
