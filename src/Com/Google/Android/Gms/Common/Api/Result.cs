/*
 * Declares a result contract whose only member reports a Status.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    using UnityEngine;

    public interface Result
    {
        Status getStatus();
    }
}
