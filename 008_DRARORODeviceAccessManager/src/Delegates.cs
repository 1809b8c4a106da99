using com.hp.siam.models;

namespace DRARORO.DeviceAccessManager
{
    #region Delegate Definitions

    /// <summary>
    /// This delegate defines the worker method signature used to process get requests.
    /// </summary>
    public delegate SiamGetItemResponse EvaluateGetRequest(SiamGet getRequest);


    /// <summary>
    /// This delegate defines the worker method signature used to process put requests.
    /// </summary>
    public delegate SiamPutItemResponse EvaluatePutRequest(SiamPut putRequest);

    #endregion	// Delegate Definitions
}
