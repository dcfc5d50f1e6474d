/*
 * Wraps the login web service: each public call builds a request object, sends it through
 * DoRequest and turns the reply's retcode into a return value, an out value or an exception.
 * DoRequest frames every call the same way: an 8-byte plain header, then a pipe-joined prefix and
 * the JSON, compressed together and RSA-encrypted. It logs each exchange to a daily file and
 * strips and checks the reply header before it decompresses and deserializes. The shared _user
 * carries state between calls: DoLogin stores the ucid and session that VerifyQuestion, SendSms
 * and VerifySms later send back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using GarveRel.Shared;
using GarveRel.Shared.TraceManage;
using GarveRel.SEMObjects;
using GarveRel.Shared.MessageManage;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Holds one user's login conversation; expected order is PreLogin, then DoLogin, then any of
    /// the verify or SMS steps DoLogin's exceptions call for.
    /// </summary>
    public class EditorLoginServiceEncap
    {
        private const int ClientID = 2;
        /// <summary>
        /// Passed to the HTTP post in DoRequest for every call.
        /// </summary>
        private int _timeout;
        private SEMUserBase _user;
        /// <summary>
        /// Recomputed at the start of every DoRequest, so the values left here are those of the
        /// most recent call.
        /// </summary>
        byte[] postHeaderBytes;
        byte[] postBodyPartBytes;
        IMessagePublisher messagePublisher;

        public EditorLoginServiceEncap(int timeOut, SEMUserBase user) {
            this.postHeaderBytes = null;
            this.postBodyPartBytes = null;

            this._timeout = timeOut;
            this._user = user;
            // The log name carries today's date, so an instance made before midnight keeps writing
            // to the earlier day's file.
            this.messagePublisher = MessagePublishreFactory.GetFileLogPublisher("OnlineMessage", "LoginService-" + DateTime.Today.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// authCodeImg receives the server's auth code image, and the return value tells whether
        /// DoLogin will need the user's answer to it.
        /// </summary>
        public bool PreLogin(ref AuthCode authCodeImg) {
            PreLoginRequest prelogin = new PreLoginRequest();
            PreLoginResponse response = DoRequest<PreLoginRequest, PreLoginResponse>(prelogin, "preLogin");
            authCodeImg = response.authCode;
            return response.needAuthCode;
        }
        /// <summary>
        /// The user's fields are overwritten from the reply before the retcode is checked, so a
        /// rejected login still replaces UcID, SessionID and IsTokenUser. A true result means
        /// CheckDoLoginResponse found no blocking code; false means retcode 132 or 133.
        /// </summary>
        public bool DoLogin(string authCodeinput, string imgssid) {
            DoLoginRequest login = new DoLoginRequest(this._user.Password, authCodeinput, imgssid);
            DoLoginResponse response = DoRequest<DoLoginRequest, DoLoginResponse>(login, "doLogin");

            this._user.UcID = response.ucid;
            this._user.SessionID = response.st;
            // Any non-zero istoken counts as a token user; for example, 2 gives true.
            this._user.IsTokenUser = response.istoken == 0 ? false : true;
            return CheckDoLoginResponse(response);
        }

        /// <summary>
        /// Only retcode 192 fills the out values; Pass, Blocked and FailWithMax leave them as ""
        /// and 0. Codes 190, 502 and any unlisted code throw.
        /// </summary>
        public VerifyResult VerifyQuestion(string answer, int qid, out int errTimes, out string errMsg) {
            errMsg = "";
            errTimes = 0;
            VerifyQuestionRequest login = new VerifyQuestionRequest(this._user.UcID, this._user.SessionID, qid, answer);
            VerifyQuestionResponse response = DoRequest<VerifyQuestionRequest, VerifyQuestionResponse>(login, "verifyQuestion");
            switch (response.retcode) {
                case 0:
                    return VerifyResult.Pass;
                case 3:
                    return VerifyResult.Blocked;
                case 192:
                    errMsg = response.retmsg;
                    errTimes = response.errortime;
                    return VerifyResult.Fail;
                case 193:
                    return VerifyResult.FailWithMax;
                case 190:
                    throw new Exception(SR.Login_Session_Error);
                case 502:
                default:
                    throw new Exception(SR.Login_Parameter_Error);
            }
        }
        /// <summary>
        /// Needs the UcID and SessionID stored by DoLogin; true is the only non-throwing result.
        /// </summary>
        public bool SendSms(string mobile) {
            SendSmsRequest sms = new SendSmsRequest(mobile,this._user.UcID, this._user.SessionID);
            SendSmsResponse response = DoRequest<SendSmsRequest, SendSmsResponse>(sms, "sendSms");
            switch (response.retcode) {
                case 0:
                    return true;
                case 190:
                    throw new Exception(SR.Login_Session_Error);
                case 197:
                    throw new Exception(SR.Login_SMS_Mobile_Number_Inconsistent);
                case 502:
                default:
                    throw new Exception(SR.Login_Parameter_Error);
            }
        }
        /// <summary>
        /// Session errors arrive here as 194, not the 190 the other calls check. Code 196 sets
        /// errMsg but leaves errTimes at 0.
        /// </summary>
        public VerifyResult VerifySms(string code, out int errTimes, out string errMsg) {
            errMsg = "";
            errTimes = 0;
            VerifySmsRequest sms = new VerifySmsRequest(code, this._user.UcID, this._user.SessionID);
            VerifySmsResponse response = DoRequest<VerifySmsRequest, VerifySmsResponse>(sms, "verifySms");
            switch (response.retcode) {
                case 0:
                    return VerifyResult.Pass;
                case 194:
                    throw new Exception(SR.Login_Session_Error);
                case 199:
                    errMsg = response.retmsg;
                    errTimes = response.errortime;
                    return VerifyResult.Fail;
                case 196:
                    errMsg = response.retmsg;
                    return VerifyResult.FailWithMax;
                case 502:
                default:
                    throw new Exception(SR.Login_Parameter_Error);
            }
        }

        /// <summary>
        /// Static, so it is built once, when the type is first used, from the host URL in force at
        /// that moment.
        /// </summary>
        private static string URL = PhoenixOnlineService.OnlineService.LoginHostUrl + "/LoginService";

        /// <summary>
        /// Used by every public method; T is serialized as the body and K is deserialized from the
        /// decompressed reply. Each of the three logging steps has its own try/catch so a logging
        /// failure is only recorded through LogUtil and does not stop the request. Framing or
        /// server errors come back as exceptions from CheckResponseByte.
        /// </summary>
        private K DoRequest<T, K>(T request, string methodName) {
            postHeaderBytes = GeneratePostHeadData();
            postBodyPartBytes = GeneratePostBodyPartData(methodName);

            byte[] postBhytes = JSONUtil.CompressJSON<T>(request, postBodyPartBytes);
            // Only the body is encrypted; the 8-byte header below is sent in clear so the server
            // can read the encryption version before decrypting.
            postBhytes = RSAEncryption.Instance.RSAEncrypt(postBhytes);

            try {
                this.messagePublisher.Report(null, MessageType.Information, "-----HttpRequest:Header at " + DateTime.Now + "-----Method:" + methodName + " -UserName:" + _user.UserName);
            }
            catch (Exception te) {
                LogUtil.Error("LoginService日志写入错误！" + te.Message);
            }

            byte[] postAllBytes = new Byte[postHeaderBytes.Length + postBhytes.Length];
            postAllBytes = postHeaderBytes.Concat(postBhytes).ToArray();

            byte[] resByte = com.phoenix.v2.HttpPostService.HttpPost(URL, _timeout, postAllBytes);

            try {
                if (resByte != null && resByte.Length > 0) {
                    // Logs at most the first 8 bytes, each written as a decimal number with no
                    // separator; a 3-byte reply of 0, 12, 1 logs as "0121".
                    int headerLength = resByte.Length <= 8 ? resByte.Length : 8;
                    string headerText = string.Concat((from x in resByte.Take(headerLength) select x.ToString()).ToArray());
                    this.messagePublisher.Report(null, MessageType.Information, "-----HttpResponse:Flag at " + DateTime.Now + "-----" + headerText.ToString());
                }
            }
            catch (Exception te) {
                LogUtil.Error("LoginService日志写入错误！" + te.Message);
            }

            resByte = CheckResponseByte(resByte);

            byte[] decomBytes = JSONUtil.DeCompress(resByte);

            try {
                // The doLogin reply holds the session token, so its body is replaced by a
                // placeholder in the log.
                string responseBody = methodName == "doLogin" ? "[session data omitted]" : UTF8Encoding.UTF8.GetString(decomBytes);
                this.messagePublisher.Report(null, MessageType.Information, "-----HttpResponse:Body at " + DateTime.Now + "-----" + responseBody);
            }
            catch (Exception te) {
                LogUtil.Error("LoginService日志写入错误！" + te.Message);
            }

            return JSONUtil.DeJSONSerialize<K>(decomBytes);
        }

        /// <summary>
        /// Byte 1 is fixed at 0x02 and byte 3 is the current RSA encryption version; bytes 4 to 7
        /// stay zero from array creation.
        /// </summary>
        private byte[] GeneratePostHeadData() {
            byte[] postHead = new byte[8];
            postHead[0] = 0x00;
            postHead[1] = 0x02;
            postHead[2] = 0x00;
            postHead[3] = (byte)RSAEncryption.Instance.EncryptVersion;
            return postHead;
        }
        /// <summary>
        /// Produces "name|encodedToken|method|serial|" with a trailing pipe, which
        /// JSONUtil.CompressJSON joins with the JSON.
        /// </summary>
        private byte[] GeneratePostBodyPartData(string methodName) {
            StringBuilder postBodyPart = new StringBuilder();

            postBodyPart.Append(_user.UserName + "|");
            postBodyPart.Append(CommonUtil.EncryptToken(_user.UserName, _user.Token) + "|"); //encodedToken
            postBodyPart.Append(methodName + "|");
            postBodyPart.Append(TraceUtils.GetInstance().SerialNumber + "|");

            byte[] resByte = Encoding.UTF8.GetBytes(postBodyPart.ToString());
            return resByte;
        }

        private byte[] CheckResponseByte(byte[] responseByte) {
            // A valid reply is longer than 8 bytes, has 0 in byte 1 and echoes the request's
            // encryption version in byte 3. Anything else throws.
            if (responseByte == null || responseByte.Length <= 8 ||
               responseByte[1] != 0x00 || responseByte[3] != (byte)RSAEncryption.Instance.EncryptVersion) {
                string forbiddenMess = "";
                //寻找具体错误的原因 

                byte errorFlag = (responseByte != null && responseByte.Length > 1) ? responseByte[1] : (byte)0;
                // Byte 1 picks the message; a null or one-byte reply uses 0. For example, a reply
                // starting 0, 7 throws Login_Server_Error(7), and 0x0a throws the user-name
                // message.
                switch (errorFlag) {
                    case 0x0a:
                        forbiddenMess = SR.Login_Username_Error; //用户名出错
                        break;
                    default:
                        forbiddenMess = SR.Login_Server_Error(errorFlag);
                        break;
                }
                throw new Exception(forbiddenMess);

            }
            // Drops the 8-byte header so only the compressed payload reaches JSONUtil.DeCompress.
            List<byte> result = responseByte.ToList();
            result.RemoveRange(0, 8);
            return result.ToArray();
        }

        /// <summary>
        /// Checks run in a fixed order and each code matches at most one branch. 135 and 3 throw
        /// LoginBlockedException, 191 throws FutherVerifyException with the questions
        /// VerifyQuestion will answer, 131 throws AuthCodeException and 195 throws SmsException.
        /// 132 or 133 return false, a few codes throw plain exceptions, and any unlisted code, 0
        /// included, returns true.
        /// </summary>
        private bool CheckDoLoginResponse(DoLoginResponse doLoginResponse) {
            int retcode = doLoginResponse.retcode;
            string endMess = "";

            if (retcode == 135) {
                endMess += ErrorUtil.GetErrorMessage(8204, null); //ip安全验证
                throw new LoginBlockedException(endMess);
            }

            if (retcode == 191) {
                endMess += ErrorUtil.GetErrorMessage(8203, null); //二次验证
                throw new FutherVerifyException(endMess, doLoginResponse.questions);
            }

            if (retcode == 3) {
                endMess += ErrorUtil.GetErrorMessage(8205, null); //网盟验证，走的是GE授权
                throw new LoginBlockedException(endMess);
            }

            if (retcode == 133 || retcode == 132) {
                return false;
            }


            if (retcode == 502) {
                throw new Exception(SR.Login_Parameter_Error);
            }
            if (retcode == 134) {
                throw new Exception(SR.Login_Password_Modify);
            }
            if (retcode == 600) {
                throw new Exception(SR.Login_Forbbiden_Error);
            }
            if (retcode == 601) {
                throw new Exception(SR.Login_Register_Error);
            } 
            if (retcode == 131) {
                throw new AuthCodeException(SR.Login_AuthCode_Error);
            }
            if (retcode == 195) {
                throw new SmsException("需要验证短信");
            }
            return true;
        }

    }

}
