/*
 * Any API result that reports its Status; bounds ResultCallback's type parameter.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Status getStatus();
    }
}
