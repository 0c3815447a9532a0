/*
 * Stores one boolean flag for each named state, 17 in all; a UIButt keeps one of these in its
 * visibility field.
 */
using UnityEngine;
using ALL;

/// <summary>
/// This is a class, not a struct, so buttons given the same instance share it, and a change to a
/// flag shows in each of them.
/// </summary>
public class visibility
	{
     public bool undefined;
     public bool login;
     public bool viewing_atlas;
     public bool dissection;
     public bool test_creation;
     public bool loading_composition;
     public bool initializring_test;
     public bool ErrorMSG;
     public bool ShowOptionsWindow;
     public bool EditingLabel;
     public bool ErrorREPORT;
     public bool ActivateACCOUNT;
     public bool ChangePASSWORD;
     public bool LicenseTyper;
     public bool IMGCREATOR;
     public bool ForgotPASSWORD;
     public bool Screnshot;
     //--
     public visibility(bool undefined,bool login,bool viewing_atlas,bool dissection,bool test_creation,bool loading_composition,bool initializring_test,bool ErrorMSG,bool ShowOptionsWindow,bool EditingLabel,bool ErrorREPORT,bool ActivateACCOUNT,bool ChangePASSWORD,bool LicenseTyper,bool IMGCREATOR,bool ForgotPASSWORD,bool Screnshot)
	   {
        // The constructor copies its arguments by position in declaration order. Every parameter
        // is bool, so two arguments passed in swapped order still compile; callers must follow
        // this order exactly.
        this.undefined=undefined;
        this.login=login;
        this.viewing_atlas=viewing_atlas;
        this.dissection=dissection;
        this.test_creation=test_creation;
        this.loading_composition=loading_composition;
        this.initializring_test=initializring_test;
        this.ErrorMSG=ErrorMSG;
        this.ShowOptionsWindow=ShowOptionsWindow;
        this.EditingLabel=EditingLabel;
        this.ErrorREPORT=ErrorREPORT;
        this.ActivateACCOUNT=ActivateACCOUNT;
        this.ChangePASSWORD=ChangePASSWORD;
        this.LicenseTyper=LicenseTyper;
        this.IMGCREATOR=IMGCREATOR;
        this.ForgotPASSWORD=ForgotPASSWORD;
        this.Screnshot=Screnshot;
	   }
	}
