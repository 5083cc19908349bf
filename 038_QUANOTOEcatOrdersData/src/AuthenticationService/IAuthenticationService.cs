// The authentication service's contract, which AuthenticationServiceClient (UserFirmMessagesAndClient.cs) implements:
// one operation for each of the client's methods.
namespace QUANOTO.Ecat.Orders.Data.AuthenticationService
{
    /// <summary>
    /// ConfigurationName is the key WCF looks up in endpoint configuration when
    /// AuthenticationServiceClient is built without arguments. The client's other constructors
    /// build a BasicHttpBinding and an address in code instead.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "AuthenticationService.IAuthenticationService")]
    public interface IAuthenticationService
    {
        /// <summary>
        /// Each operation comes as a synchronous and a Task-returning pair with the same Action and
        /// ReplyAction, so both send the same SOAP message and expect the same reply. The Action
        /// values must match the service's exactly or calls fail.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/AuthenticateUser", ReplyAction = "http://tempuri.org/IAuthenticationService/AuthenticateUserResponse")]
        AuthenticateUserResponse AuthenticateUser(AuthenticateUserRequest userRequest);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/AuthenticateUser", ReplyAction = "http://tempuri.org/IAuthenticationService/AuthenticateUserResponse")]
        System.Threading.Tasks.Task<AuthenticateUserResponse> AuthenticateUserAsync(AuthenticateUserRequest userRequest);

        /// <summary>
        /// GetUsers and GetUsersByFirm take the same UserGetRequest and return UserGetResponse;
        /// only their Action tells the service which one is meant.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/GetUsers", ReplyAction = "http://tempuri.org/IAuthenticationService/GetUsersResponse")]
        UserGetResponse GetUsers(UserGetRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/GetUsers", ReplyAction = "http://tempuri.org/IAuthenticationService/GetUsersResponse")]
        System.Threading.Tasks.Task<UserGetResponse> GetUsersAsync(UserGetRequest request);

        /// <summary>
        /// FirmGetRequest adds no members. Like UserGetRequest, GetOwnerRequest and
        /// FireSyncUserInfoRequest, it derives from AuthenticateUserResponse, so it carries that
        /// response's members. The reply lists firms as FirmGetResult items holding Firm_Name and
        /// Rep_Number.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/GetFirm", ReplyAction = "http://tempuri.org/IAuthenticationService/GetFirmResponse")]
        FirmGetResponse GetFirm(FirmGetRequest orderRequest);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/GetFirm", ReplyAction = "http://tempuri.org/IAuthenticationService/GetFirmResponse")]
        System.Threading.Tasks.Task<FirmGetResponse> GetFirmAsync(FirmGetRequest orderRequest);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/GetUsersByFirm", ReplyAction = "http://tempuri.org/IAuthenticationService/GetUsersByFirmResponse")]
        UserGetResponse GetUsersByFirm(UserGetRequest orderRequest);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/GetUsersByFirm", ReplyAction = "http://tempuri.org/IAuthenticationService/GetUsersByFirmResponse")]
        System.Threading.Tasks.Task<UserGetResponse> GetUsersByFirmAsync(UserGetRequest orderRequest);

        /// <summary>
        /// GetOwnerRequest adds only OrderGuid, held as a string rather than a Guid.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/GetOwner", ReplyAction = "http://tempuri.org/IAuthenticationService/GetOwnerResponse")]
        GetOwnerResponse GetOwner(GetOwnerRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/GetOwner", ReplyAction = "http://tempuri.org/IAuthenticationService/GetOwnerResponse")]
        System.Threading.Tasks.Task<GetOwnerResponse> GetOwnerAsync(GetOwnerRequest request);

        /// <summary>
        /// FireSyncUserInfoRequest adds LoginUserName and RepNo; its response adds no members to
        /// ResponseBase.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/FireSyncUserInfo", ReplyAction = "http://tempuri.org/IAuthenticationService/FireSyncUserInfoResponse")]
        FireSyncUserInfoResponse FireSyncUserInfo(FireSyncUserInfoRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IAuthenticationService/FireSyncUserInfo", ReplyAction = "http://tempuri.org/IAuthenticationService/FireSyncUserInfoResponse")]
        System.Threading.Tasks.Task<FireSyncUserInfoResponse> FireSyncUserInfoAsync(FireSyncUserInfoRequest request);
    }
}
