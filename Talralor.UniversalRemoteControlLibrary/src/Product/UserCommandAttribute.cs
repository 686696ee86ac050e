using System;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// Type of assigned fields to represent a product specific command.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class UserCommandAttribute : Attribute
    {
    }
}
