/*
 * Callback contract that receives a finished result R, which must implement Result.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    using UnityEngine;

    public interface ResultCallback<R> where R: Result
    {
        void onResult(R arg_Result_1);
    }
}
