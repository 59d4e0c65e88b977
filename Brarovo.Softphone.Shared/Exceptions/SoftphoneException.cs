using System;
using System.Runtime.Serialization;

namespace Brarovo.Softphone.Shared.Exceptions
{
    [Serializable]
    public class SoftphoneException : Exception
    {
        public SoftphoneException(string message)
            : base(message)
        {
        }

        protected SoftphoneException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    public class ConnectionException : SoftphoneException
    {
        public ConnectionException(string message, bool isRecoverable)
            : base(message)
        {
            IsRecoverable = isRecoverable;
        }

        protected ConnectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            IsRecoverable = info.GetBoolean(nameof(IsRecoverable));
        }

        public bool IsRecoverable { get; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(IsRecoverable), IsRecoverable);
        }
    }

    [Serializable]
    public class MediaException : SoftphoneException
    {
        public MediaException(string message)
            : base(message)
        {
        }

        protected MediaException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    public enum DeviceType
    {
        Microphone,
        Speaker
    }

    [Serializable]
    public class DeviceNotFoundException : MediaException
    {
        public DeviceNotFoundException(string message, DeviceType deviceType)
            : base(message)
        {
            DeviceType = deviceType;
        }

        protected DeviceNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            DeviceType = (DeviceType)info.GetInt32(nameof(DeviceType));
        }

        public DeviceType DeviceType { get; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(DeviceType), (int)DeviceType);
        }
    }
}
