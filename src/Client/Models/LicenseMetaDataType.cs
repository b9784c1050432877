/*
 * Data types for license metadata values, where 0 means Undefined.
 */
using System;

namespace Galsatix.AccountsApi.Client.Models
{
    public enum LicenseMetaDataType
    {
        Undefined = 0,
        /// <summary>
        /// Scalar types are numbered from 1001 upward, and Json sits apart at 2001.
        /// </summary>
        String = 1001,
        Boolean = 1002,
        Integer = 1003,
        Decimal = 1004,
        DateTime = 1005,
        TimeSpan = 1006,
        Long = 1007,
        Json = 2001
    }

}
