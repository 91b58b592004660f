/*
 * Runs a two-step account sign-up and a mobile-number password reset from Unity UI fields.
 * OnClickSendOtp checks the form locally, then UserRegisterationWeb posts the username, password
 * and phone number. On status 1 it stores the returned user id and OTP in MyInfo and locks the
 * form, leaving only the OTP field and the done button usable. OnClickConfirmOtp then runs
 * confirmotp, which sends that stored user id with the typed OTP and, on success, pre-fills the
 * login screen and resets the panel. ForgotPassword checks a number before ForgotPasswordWeb shows
 * the server's reply in a confirm popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using SimpleJSON;
using System;

public class JpRegister : MonoBehaviour 
{

	/// <summary>
	/// Assigned in Start, so it stays null until this component has started.
	/// </summary>
	public static JpRegister instance;
	public InputField r_Username, r_Password, r_MobileNo, r_OTP, r_confirmPassword;
	public GameObject otpBtnObject;
	public Button  send_OtpBtn,register_doneBtn;
	public GameObject register_Panel;

	[Header("Forgot PAssword")]
	public InputField  forgotPassword_input;
	public GameObject  forgotPasswordConfirm;
 	public Text    forgotPasswordConfirmTxt;

	void Start () 
	{
		// The done button and the OTP field stay locked until a registration request returns
		// status 1.
		register_doneBtn.interactable = false;
		r_OTP.interactable = false;
		instance = this;

	}

	void Update () 
	{
	
	}

	public void OpenRegisterPanel()
	{
		// CloseRegisterPanel clears the OTP text but never changes its interactable flag, so it is
		// locked here instead.
		r_OTP.interactable = false;
		// Closing first clears and unlocks every field, then the panel is shown again, giving a
		// fresh form on each open.
		CloseRegisterPanel();
		register_Panel.SetActive (true);
	}

	public void CloseRegisterPanel()
	{
		r_Username.text = string.Empty;
		r_Password.text = string.Empty;
		r_confirmPassword.text = string.Empty;
		r_MobileNo.text = string.Empty;
		r_OTP.text = string.Empty;
		r_Username.interactable = true;
		r_Password.interactable = true;
		r_confirmPassword.interactable = true;
		otpBtnObject.SetActive(true);
		r_MobileNo.interactable = true;
		register_doneBtn.interactable = false;
		register_Panel.SetActive (false);
	}


	public IEnumerator UserRegisterationWeb()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("username", r_Username.text);
		form.AddField ("password", r_Password.text);
		// Logs only one asterisk per character, so the length is visible but not the password.
		Debug.Log ("password-----------" + new string ('*', r_Password.text.Length));
		form.AddField ("phone_number", r_MobileNo.text);

		Debug.Log ("---webService---" + WebServices.registerUser);

		WWW sendUserRegister = new WWW (WebServices.registerUser, form);

		yield return sendUserRegister;

		// On a network error the fields are left as they were, so the user can resend without
		// retyping.
		if (!string.IsNullOrEmpty (sendUserRegister.error))
		{
			MessageManager.instance.ShowToastMessage ("Please try later.");
			yield break;
		}

		Debug.Log ("resposnse" + sendUserRegister.text);

		JSONNode userRegisterResponse = JSON.Parse (sendUserRegister.text);

		int status = userRegisterResponse ["status"].AsInt;

		// Any status other than 1 keeps the form editable and shows the server's msg text.
		if (status == 1)
		{
			MyInfo.r_UserId = userRegisterResponse ["user_id"].Value;
			MyInfo.r_Otp = userRegisterResponse ["otp"].Value;
			MessageManager.instance.ShowToastMessage (userRegisterResponse ["msg"].Value);
			r_OTP.text = string.Empty;
			// Locking the submitted details keeps them from changing between sending and
			// confirming the OTP.
			r_OTP.interactable = true;
			register_doneBtn.interactable = true;
			r_confirmPassword.interactable = false;
			r_Username.interactable = false;
			r_Password.interactable = false;
			r_MobileNo.interactable = false;
			otpBtnObject.SetActive(false);

		} 
		else
		{

			MessageManager.instance.ShowToastMessage (userRegisterResponse ["msg"].Value);

		}



	}


	public void OnClickSendOtp()
	{
		if (r_Username.text == string.Empty) 
		{
			MessageManager.instance.ShowToastMessage ("Please Enter User Name ");
			return;
		}
		if (r_Username.text.Contains(" "))
		{
			MessageManager.instance.ShowToastMessage ("Username cannot contain spaces");
			return;
		}
		// Bounds are inclusive: a 3-character name is rejected, while 4 and 16 characters pass.
		if (r_Username.text.Length < 4 || r_Username.text.Length > 16)
		{
			MessageManager.instance.ShowToastMessage ("Enter User Name Between 4 – 16 Characters");
			return;
		}
		if (r_Password.text == string.Empty) 
		{
			MessageManager.instance.ShowToastMessage ("Please Enter Password");
			return;
		}
		// Allows 4 to 12 characters inclusive, so a 13-character password shows this toast.
		if (r_Password.text== string.Empty || r_Password.text.Length<4 || r_Password.text.Length>12)
		{
			MessageManager.instance.ShowToastMessage ("Enter Password Between 4 – 12 Characters");
			return;
		}
		if (r_confirmPassword.text == string.Empty) 
		{
			MessageManager.instance.ShowToastMessage ("Please Enter Confirm Password");
			return;
		}
		if (r_confirmPassword.text != r_Password.text)
		{
			MessageManager.instance.ShowToastMessage ("Password doesn't match ");
			return;
		}

		if (r_MobileNo.text == string.Empty) 
		{
			MessageManager.instance.ShowToastMessage ("Please Enter Mobile Number");
			return;
		}
		// Only a minimum length is checked here, so any text of ten or more characters passes,
		// while nine fails.
		if (r_MobileNo.text.Length<10)
		{
			MessageManager.instance.ShowToastMessage ("Please Enter valid Mobile Number");
			return;
		}

		// Started by name, so the string must match the coroutine's method name exactly.
		StartCoroutine ("UserRegisterationWeb");
	}



	public void OnClickConfirmOtp()
	{



		// The OTP text is not checked here; confirmotp sends whatever was typed.
		StartCoroutine ("confirmotp");

	}


	public IEnumerator confirmotp()
	{
		WWWForm form = new WWWForm ();
		// Depends on MyInfo.r_UserId, which a prior successful UserRegisterationWeb call sets.
		form.AddField ("user_id", MyInfo.r_UserId);
		form.AddField ("otp", r_OTP.text);
		Debug.Log ("-----otp-->>" + new string ('*', r_OTP.text.Length));

	

		WWW confirmotpReequest = new WWW (WebServices.confirmotp, form);

		yield return confirmotpReequest;

		if (!string.IsNullOrEmpty (confirmotpReequest.error))
		{
			MessageManager.instance.ShowToastMessage ("Please try later.");
			yield break;
		}

		Debug.Log ("resposnse" + confirmotpReequest.text);

		JSONNode confirmotpResponse = JSON.Parse (confirmotpReequest.text);

		int status = confirmotpResponse ["status"].AsInt;

		if (status == 1) {

			MyInfo.r_UserId = confirmotpResponse ["user_id"].Value;
			MessageManager.instance.ShowToastMessage (confirmotpResponse ["msg"].Value);
			// The new username is copied to the login screen and its password is cleared, so the
			// user only has to type the password.
			LoginServer.Instance.userName.text = r_Username.text;
			LoginServer.Instance.password.text = string.Empty;
			register_Panel.SetActive(false);
			register_doneBtn.interactable = false;
			r_OTP.interactable = false;
			r_Username.interactable = true;
			r_Password.interactable = true;
			r_confirmPassword.interactable = true;
			r_MobileNo.interactable = true;
			otpBtnObject.SetActive(true);
		} else 
		{

			MessageManager.instance.ShowToastMessage (confirmotpResponse ["msg"].Value);

		}


	}

	public IEnumerator ForgotPasswordWeb()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("mobile", forgotPassword_input.text);

		WWW forgotPassRequest = new WWW (WebServices.forgotPasswword, form);

		yield return forgotPassRequest;

		if (!string.IsNullOrEmpty (forgotPassRequest.error))
		{
			MessageManager.instance.ShowToastMessage ("Please try later.");
			yield break;
		}

		Debug.Log ("resposnse" + forgotPassRequest.text);

		JSONNode forgotPassResponse = JSON.Parse (forgotPassRequest.text);

		int status = forgotPassResponse ["status"].AsInt;



		if (status == 1) {

			// On success the number is appended to the message, e.g. msg plus a space plus the
			// entered number.
			forgotPasswordConfirmTxt.text = forgotPassResponse ["msg"].Value + " " + forgotPassword_input.text;

			forgotPasswordConfirm.SetActive (true);

		} else {
			forgotPasswordConfirm.SetActive (true);
			forgotPasswordConfirmTxt.text = forgotPassResponse ["msg"].Value ;
		}
	}

	public void OnOkClickForgotPass()
	{
	    forgotPassword_input.text = string.Empty;
		forgotPasswordConfirm.SetActive (false);
		// Hides both the confirm popup and the login screen's forgot-password panel.
		LoginServer.Instance.ForgotPassword.SetActive (false);
	}

	public void ForgotPassword()
	{

		if (forgotPassword_input.text== string.Empty) 
		{
			MessageManager.instance.ShowToastMessage ("Please Enter Mobile Number");
			return;
		}
		if (forgotPassword_input.text.Length < 10)
		{

			MessageManager.instance.ShowToastMessage ("Please Enter Valid Mobile Number");
			return;
		}

			// Started by name, so the string must match ForgotPasswordWeb exactly.
			StartCoroutine ("ForgotPasswordWeb");
	
	}

	public void CloseForgetPassword()
	{
		// Leaves forgotPasswordConfirm untouched; only the panel and the input are reset.
		LoginServer.Instance.ForgotPassword.SetActive (false);
		forgotPassword_input.text = string.Empty;
	}




}
