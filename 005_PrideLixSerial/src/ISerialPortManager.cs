/*
 * Callers use this to get a device for given port settings, release that device, and list the
 * ports a manager knows of.
 */
using System;
using System.Collections.Generic;

namespace PrideLix.Serial
{
    // The Manager
    [CLSCompliant(false)]
    public interface ISerialPortManager
    {
        ISerialDevice Create(PortSettings portSettings);
        void Release(ISerialDevice m_serialPort);
        List<PortInfo> GetPortInfo();
    }
}
