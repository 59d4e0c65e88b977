/*
 * Stand-in for the POS for .NET base of RFID scanner service objects and the types around it:
 * only what a service object overrides and calls.
 */
using System;

namespace Microsoft.PointOfService
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceObjectAttribute : Attribute
    {
        public ServiceObjectAttribute(string deviceType, string name, string description, int versionMajor, int versionMinor)
        {
            DeviceType = deviceType;
            Name = name;
            Description = description;
        }

        public string DeviceType { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }
    }

    public class RFIDTag
    {
        public RFIDTag()
            : this(new byte[0], new byte[0], DateTime.MinValue)
        {
        }

        public RFIDTag(byte[] tagId, byte[] userData, DateTime readTime)
        {
            TagId = tagId;
            TagData = userData;
        }

        public byte[] TagId { get; private set; }

        public byte[] TagData { get; private set; }
    }
}

namespace Microsoft.PointOfService.BaseServiceObjects
{
    public class DeviceProperties
    {
        public string DeviceDescription { get; set; }
    }

    public abstract class RFIDScannerBase
    {
        private bool open;

        public DeviceProperties Properties { get; } = new DeviceProperties();

        public string DevicePath { get; set; }

        public abstract bool DeviceEnabled { get; set; }

        public abstract bool DataEventEnabled { get; set; }

        public abstract byte[] CurrentTagId { get; }

        public abstract byte[] CurrentTagUserData { get; }

        public abstract event DataEventHandler DataEvent;

        public virtual void Open()
        {
            open = true;
        }

        public virtual void Close()
        {
            open = false;
        }

        public abstract void Claim(int timeout);

        public abstract void Release();

        public abstract void WriteTagDataImpl(byte[] tagId, byte[] userData, int start, int timeout, byte[] password, DateTime startTime);

        public abstract void DisableTag(byte[] tagId, int timeout, byte[] password);

        public abstract void LockTag(byte[] tagId, int timeout, byte[] password);

        public abstract void WriteTagId(byte[] sourceTagId, byte[] destinationTagId, int timeout, byte[] password);

        public abstract DirectIOData DirectIO(int command, int data, object obj);

        protected void VerifyState(bool mustBeClaimed, bool mustBeEnabled)
        {
            if (!open || mustBeEnabled && !DeviceEnabled)
            {
                throw new PosControlException("The device is not open or not enabled");
            }
        }
    }
}
