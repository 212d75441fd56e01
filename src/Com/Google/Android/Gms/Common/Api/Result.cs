/*
 * Declares the result contract exposing getStatus, plus a generic callback interface whose
 * onResult receives a result of type R constrained to Result.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
    public partial interface Result
    {
        global::Com.Google.Android.Gms.Common.Api.Status getStatus();
    }

    public partial interface ResultCallback<R>
                    where R : global::Com.Google.Android.Gms.Common.Api.Result
    {
        void onResult(R arg_Result_1)
        ;
    }

}
