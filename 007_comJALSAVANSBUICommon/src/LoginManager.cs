/*
 * Runs the client's login sequence against a server and reports the outcome as a LoginReturnData.
 * Login first stores host, port and SSL choice in ComHelper's static settings, asks for the
 * minimum client version and sends the credentials. It then loads the returned user into the
 * shared LoginData and checks operator permission, pending updates, version agreement and the
 * license. Finally it records this client's version on the server. Each failed step returns early
 * with ReturnCode false and a localized message; ComException and other exceptions become
 * Communication and Etc results.
 */
using System;
using com.JALSAVAN.Framework.Enviroment;
using com.JALSAVAN.Framework.Net;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Biz.Config;
using Version = System.Version;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.WPF.AppCore.Class;


namespace com.JALSAVAN.SB.UI.Common
{
    public class LoginManager
    {
        /// <summary>
        /// These read the same LoginData fields that Login fills; Login writes LoginData directly
        /// rather than through these private setters.
        /// </summary>
        public static string UserID
        {
            get { return LoginData.UserID; }
            private set { LoginData.UserID = value; }
        }
        public static string LoginID
        {
            get { return LoginData.LoginID; }
            private set { LoginData.LoginID = value; }
        }
        public static string UserName
        {
            get { return LoginData.UserName; }
            private set { LoginData.UserName = value; }
        }
        public static CodeLib.USER_ROLE UserRole
        {
            get { return LoginData.UserRole; }
            private set { LoginData.UserRole = value; }
        }


        public static LoginReturnData Login(string hostname, int port, bool isUseSSL, string loginID, string loginPW)
        {
            LoginReturnData result = new LoginReturnData();
            // Starts as success. Only the early returns and the catch blocks clear it, so reaching
            // the end means every check passed, with ReturnType left at its default.
            result.ReturnCode = true;

            ReturnData receiveData = null;
            ReturnData receiveData2 = null;
            string errorMsg = null;


            // ComHelper holds these as static state, so they stay set after Login returns,
            // whatever the outcome.
            ComHelper.Hostname = hostname;
            ComHelper.Port = port;
            ComHelper.IsSSLProtocol = isUseSSL;


            try
            {
                // 로그인주체(PC or Web)에 대한 파라미터 값 생성
                Biz.Config.Login login = new Biz.Config.Login();
                login.ID = ComputerInfo.UniqueKey;
                login.HostName = ComputerInfo.Hostname;
                login.IP = ComputerInfo.IPAddr.ToString();
                // Uses the IP address as the client ID when the machine's unique key is null or
                // empty.
                if (TypeHelper.IsNullEmpty(login.ID)) login.ID = login.IP;

                login.LoginID = loginID;
                login.LoginPW = loginPW;


                // This first request sends the output of login.Save() and asks for the minimum
                // client version. Its ReturnValue stays in receiveData and is compared in the
                // version check further down.
                receiveData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.NeedClientVersion.ToString(), ComHelper.REQUEST_METHOD.GET, null, login.Save(), false);
                if (!receiveData.ReturnCode)
                {
                    result.ReturnType = LoginReturnData.RETURN_TYPE.Login;
                    result.ReturnCode = false;
                    // SSL and connection failures map to localized messages; any other error
                    // passes the server's own ReturnValue through.
                    switch (receiveData.WebError)
                    {
                        case ComHelper.WEB_ERROR.SSLProtocol:
                            result.ReturnValue = Language.Lang.Common_Login_Process_SSLConnection;
                            break;

                        case ComHelper.WEB_ERROR.UnableToConnectServer:
                            result.ReturnValue = Language.Lang.Common_Login_Process_IncorrectServer;
                            break;

                        case ComHelper.WEB_ERROR.Etc:
                            result.ReturnValue = receiveData.ReturnValue;
                            break;

                        default:
                            result.ReturnValue = receiveData.ReturnValue;
                            break;
                    }

                    return result;
                }



                // 1. 로그인 처리...
                receiveData2 = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.LOGIN, "Login", null, null, login.Save(), true);
                if (!receiveData2.ReturnCode)
                {
                    BackAppManager.GetInstance().IsConnectedServer = false;

                    // The server's ReturnValue is used as the name of a static Lang property, and
                    // that property's value becomes the message. If Lang has no property of that
                    // name, GetProperty returns null and the resulting exception ends in the
                    // generic catch as an Etc result.
                    errorMsg = typeof(Language.Lang).GetProperty(receiveData2.ReturnValue).GetValue(null, null).ToString();
                    result.ReturnType = LoginReturnData.RETURN_TYPE.Login;
                    result.ReturnCode = false;
                    result.ReturnValue = errorMsg;

                    return result;
                }


                // 2. 로그인 정보 로드...
                User user = new User();
                // On success the same ReturnValue carries the user record that User.Load reads.
                user.Load(receiveData2.ReturnValue);

                // LoginData is filled before the permission, update, version and license checks,
                // so it stays filled even when one of them returns a failure.
                LoginData.IsLogined = true;
                LoginData.UserID = user.ID;
                LoginData.LoginID = user.Properties.Get("LoginID").ToString();
                LoginData.UserName = user.Properties.Get("UserName").ToString();
                // Enum.Parse throws on a role name that USER_ROLE does not define, and the generic
                // catch turns that into an Etc result.
                LoginData.UserRole = (CodeLib.USER_ROLE)Enum.Parse(typeof(CodeLib.USER_ROLE), user.Properties.Get("UserRole").ToString());


                // 3. 운영자 권한 체크....
                if (BackAppManager.GetInstance().OperatorMode == CodeLib.OPERATOR_MODE.MANAGER && LoginData.UserRole > CodeLib.USER_ROLE.OPERATOR)
                {
                    result.ReturnType = LoginReturnData.RETURN_TYPE.Permission;
                    result.ReturnCode = false;
                    result.ReturnValue = Lang.Common_Login_Process_NotAllowed;

                    return result;
                }


                // 4. 업데이트가 필요한 경우 소프트웨어 업데이트 진행...
                if (Biz.Product.UpdateHelper.CheckVersion())
                {
                    Biz.Product.UpdateHelper.UpdateProduct();
                    // When an update is started, Login returns null instead of a result, so
                    // callers must test for null.
                    return null;
                }


                string updateVersion = Biz.Product.UpdateHelper.GetRemoteUpdateVersion();
                string clientVersion = null;

                // Reads the client version stored on the server. clientVersion stays null if the
                // request fails or returns no value.
                receiveData2 = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.ClientVersion.ToString(), ComHelper.REQUEST_METHOD.GET, "ClientVersion", null, true);
                if (receiveData2.ReturnCode && receiveData2.ReturnValue != null)
                    clientVersion = receiveData2.ReturnValue;


                #region Ver. Check
                // Example: product 1.2.0 against a required 1.3.0 fails with the label followed by
                // ": 1.3.0". Version.Parse throws on text that is not a version, which ends in the
                // generic catch.
                if (Version.Parse(ProductInfo.ProductVersion) < Version.Parse(receiveData.ReturnValue))
                {
                    result.ReturnType = LoginReturnData.RETURN_TYPE.Login;
                    result.ReturnCode = false;
                    result.ReturnValue = Lang.Common_Label_NeedClientVersion + ": " + receiveData.ReturnValue;

                    return result;
                }
                // The reverse case also fails. A local version newer than the remote update
                // version, e.g. 2.1 against 2.0, shows the update version with the local one in
                // parentheses.
                if (updateVersion != null && Version.Parse(ProductInfo.ProductVersion) > Version.Parse(updateVersion))
                {
                    result.ReturnType = LoginReturnData.RETURN_TYPE.Login;
                    result.ReturnCode = false;
                    result.ReturnValue = Lang.Common_Label_NeedClientVersion + ": " + updateVersion + " (" + ProductInfo.ProductVersion + ")";

                    return result;
                }
                // The stored client version is compared only when no update version was returned.
                if (updateVersion == null && clientVersion != null && Version.Parse(ProductInfo.ProductVersion) > Version.Parse(clientVersion))
                {
                    result.ReturnType = LoginReturnData.RETURN_TYPE.Login;
                    result.ReturnCode = false;
                    result.ReturnValue = Lang.Common_Label_NeedClientVersion + ": " + clientVersion + " (" + ProductInfo.ProductVersion + ")";

                    return result;
                }
                #endregion


                // 6. 라이센스 체크...
                LicenseData license =  LicenseManager.CheckProductKey();
                // Any status other than Normal fails. Expired, too many clients and product key
                // problems give License results; every other error gives Etc with the
                // invalid-license message.
                if (license.LicenseStatus != LicenseData.LICENSE_STATUS.Normal)
                {
                    result.ReturnCode = false;
                    if (license.LicenseError == LicenseData.LICENSE_ERROR.Expired)
                    {
                        result.ReturnType = LoginReturnData.RETURN_TYPE.License;
                        result.ReturnValue = Lang.Common_Login_Process_LicenseExpired;
                    }
                    else if (license.LicenseError == LicenseData.LICENSE_ERROR.ExceedClient)
                    {
                        result.ReturnType = LoginReturnData.RETURN_TYPE.License;
                        result.ReturnValue = Lang.Common_Login_Process_ExceedLicenseClient;
                    }
                    else if (license.LicenseError == LicenseData.LICENSE_ERROR.ProductkeyProblem)
                    {
                        result.ReturnType = LoginReturnData.RETURN_TYPE.License;
                        result.ReturnValue = Lang.Common_Login_Process_LicenseInvalid;
                    }
                    else
                    {
                        result.ReturnType = LoginReturnData.RETURN_TYPE.Etc;
                        result.ReturnValue = Lang.Common_Login_Process_LicenseInvalid;
                    }

                    return result;
                }


                // 7. 클라이언트 버전을 서버에 저장...
                ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.ClientVersion.ToString(), ComHelper.REQUEST_METHOD.SET, "ClientVersion", ProductInfo.ProductVersion, true);


                // 8. 라이센스 경고...
                if (license.IsExpireWarning)
                {
                    // ExpiredDate is cut at characters 0-3, 4-5 and 6-7 and joined with hyphens,
                    // so it needs at least eight characters; a shorter string throws into the
                    // generic catch.
                    string confirmMessage = Lang.Common_Label_LicenseExpire + ": " + license.ExpiredDate.Substring(0, 4) + "-" + license.ExpiredDate.Substring(4, 2) + "-" + license.ExpiredDate.Substring(6, 2);
                    WindowsHelper.MsgBox(confirmMessage, null);
                }
            }
            catch (ComException e)
            {
                result.ReturnType = LoginReturnData.RETURN_TYPE.Communication;
                result.ReturnCode = false;
                result.ReturnValue = e.Message;
            }
            catch(Exception e)
            {
                result.ReturnType = LoginReturnData.RETURN_TYPE.Etc;
                result.ReturnCode = false;
                result.ReturnValue = e.Message;
            }

            return result;
        }
    }
}
