using UnityEngine;

namespace ALL
{
    public static partial class ENLACER_lib
    {


        // ***********************************************************************
        // *************************** Types of request **************************
        // ***********************************************************************
        // when we want to ask for an URL it has associated a type of request (Request Here)
        // but here you have a summary of the 4 types of request with their functional diferences
        public enum RequestType
        {
            undefined,          // internal use (never user)
            GET,                // normal request. No Cache at all. This is very IMPORTANT. Must be used when requesting variable AND PRIVATE data
            GET_CACHEABLE,      // for PUBLIC data that can be cached for recurrent fast access
            POST,               // if we want to SEND data in additional to request, we must use POST.
            //     (a POST can not cached)
            Asset,
            Fast,
            AssetSES,
        }


        // **************************************************************************
        // *************** Which servers are our request destination ***************
        // **************************************************************************
        // according what we are doing, we decide from what server we do the request.
        // each server type has an URL that depends on the mode we are developing for. See enlacer.IMPLEMENTATION_MODE

        public enum SourceServer
        {
            undefiend,
            mainserver,                        /*  for:
                                                *  user relative data, to know user ID,
                                                *  to perform dynamic tasks as SAVES, etc.. (normal requests)  */

            assetserver                       /*  for any PUBLIC document (a page of the public catalog, a section of the scheme,
                                               *  an image that a user has uploaded but is already part of a published book, etc..  */,
                                               BUNDLES,
                                               Local,
                                               ATLAS,
                                               EnlacerService,
                                               Remote,
                                               SERVER,
        }


        // which file we requesting to that server
        public enum SourceServerFile
        {
            undefiend,
            secure = 1,               // SECUREDIR/enlacer.php

            getdata,                  // FEED/getdata.php (used to translate strings)
            welcome,                  // FEED/welcome.php
            edit,                     // FEED/edit.php
            virtualfolder,            // FEED/virtualfolder.php

            baliza,                   // BALIZADIR/.....
            menu,                     // MENUOPENFOODDIR/.....
            login,
            NULL,
            WSS,
            COTIZADOR,
            FTP,
            MQSLOGISTC,
            ONE_GV,
            VISTA,
        }



        public enum UseAssetServer
        {
            undefiend,
            never,               /* never use the AssetServer, always the mainserver */
            onlyifnotmine,  
            always              /* never use the mainserver, ever ever. Only the AssetServer */,
            NULL,
            WSS,
            ONLYME,
            OTHERS,
        }



        public enum CredsType
        {
            N,
            I,
            IP,
            Vista,
            None,
            Contacto,
        }





        // *********************************************************************************
        // **************************  The diferent Instructions  **************************
        // *********************************************************************************

        // >>>>>> How to addd new INSTRUCTIONS <<<<<<

        // When we use the JSON messaging mechanism ENLACER_response_jsondict, ENLACER_response, 
        // we must use these instructions
        //
        // IMPORTANT: they are in the same order than the tables onto ENLACER_request_instructions[]. Please, in case of adding new items respect the order
        //






        public enum ATLAS_Instruction
        {
            undefined,
            // DOWNLOADS
            DownloadPAG,
            DownloadTEXTURE,
            DownloadESTRUCTURE,
            DownloadMESH,
            DownloadTRANSLATION,
            DownloadSCHEME,
            DownloadHISTOLOGY,
            DownloadHASHDATE,
            DownloadLABELLIST,
            DownloadDEFAULT5,
            DownloadMOVIE,
            DownloadVIRTUALFOLDER,
            DownloadDEFAULT8,
            DownloadDEFAULT9,
            DownloadDEFAULT10,
            DownloadDEFAULT11,
            DownloadDEFAULT12,
            DownloadDEFAULT13,
            DownloadDEFAULT14,

            // SAVES
            SaveHISTOLOGY,
            SavePAG,
            SaveSCHEME,
            SaveDEFAULT1,
            SaveLABELLIST,
            SaveMIRROR,          // used to Open the galery where the page will be created

            // UPDATE PAGINA
            UpdateLIBRO,
            UpdatePAG,
            MovePAG,
            SaveDEFAULT7,
            SaveDEFAULT8,

            // DELETE PAGINA
            DeletePAG,
            DeleteMIRROR,

            // OTHER
            Other2,
            Other3,

            // SWAP PAGINA
            SwapPAGS,

            // SWAP FOLDER
            SwapFOLDERS,
            Other6,

            // FOLDER
            CreateFOLDER,
            UpdateFOLDER,
            DeleteFOLDER,

            // OTHER
            ReportERROR,
            Baliza,

            RestoreSCHEME_SS,    // overwrite ScaleScroll value
            RestoreSCHEME_SSS,   // overwrite SemeScaleScroll value

            // OTHER
            DownloadWELCOME_MSG,
            DownloadIMG_RAW,     // download a non-json plain IMG
            DownloadMAINMENU,
            DownloadSEARCHEDLIST,
            OpenBOOK,
            SearchITEMS,
            OtherAction1,
            OtherAction2,
            OtherAction3,
            OtherAction4,
            OtherAction5,
            OtherAction6,
            OtherAction7,
            OtherAction8,
            OtherAction9,


            RegisterREGISTERNAME,
            RegisterSEND_ACTIVATIONCODE,
            RegisterACTIVATE_ACTIVATIONCODE,
            RegisterSEND_ACCOUNT_INFORMATION_BY_NAME,
            RegisterSEND_ACCOUNT_INFORMATION_BY_EMAIL,
            RegisterCHANGE_PASSWORD,
            CheckLOGIN,
            Register7,
            Register8,
            Register9,

            LicenseGET_CURRENT_SERVICES,
            LicenseGET_NEXT_SERVICES,
            LicenseCONVERT_TO_PLAN,
            License3,
            License4,
            License5,
            License6,
            License7,
            License8,
            License9,

            UploadIMG,
            GetMYGALERYIMG,
            DownloadUploadedIMG_OBSOLETO,
            DeleteUPLOAD,
            IMG4,
            IMG5,
            IMG6,
            IMG7,
            IMG8,
            IMG9,

            OpenHISTOLOGYPANEL,
            OpenIMAGEFXPANEL,
            CheckPERSONALBOOKACCESS,
            XXXX3,
            XXXX4,
            XXXX5,
            XXXX6,
            XXXX7,
            XXXX8,
            XXXX9,

            DirectDOWNLOAD,
            MultiPACK,
            MultiPACK_CACHEABLE,
            Ins103,
            Ins104,
            Ins105,
            Ins106,
            Ins107,
            Ins108,
            Ins109,
            ImGonnaShareFB,
            IHaveSharedFB,
            Ins112,
            Ins113,
            Ins114,
            Ins115,
            Ins116,
            Ins117,
            Ins118,
            Ins119,
            Ins120,
            Ins121,
            Ins122,
            Ins123,
            Ins124,
            Ins125,
            Ins126,
            Ins127,
            Ins128,
            Ins129,
            Ins130,
            Ins131,
            Ins132,
            Ins133,
            Ins134,
            Ins135,
            Ins136,
            Ins137,
            Ins138,
            Ins139,
            Ins140,
            Ins141,
            Ins142,
            Ins143,
            Ins144,
            Ins145,
            Ins146,
            Ins147,
            Ins148,
            Ins149,
            ConODPARA,
            LOAD_TEXTURE,
            ATLAS_image,
            Download_for_Histology,
            MESH,
            Texture,
            PAG,
            REMOTE_RESOURCE,
            SAMPLE,
            ESTRUCTURE,
            HISTOLOGY,
            NULL,
            load_LabelList,
            ACTIVATE_USER,
            ATLAS_mesh,
            BALIZA,
            BOOK_AUTHORISED,
            BundleActors,
            BundleChars,
            BundleItems,
            BundleObjects,
            CHANGE_PASSWORD,
            CHECK_LICENSE,
            CHECK_SHARING_LINKS,
            CLOUD_ADDFOLDERBACK,
            CLOUD_DELETEFOLDER,
            CLOUD_EDITFOLDER,
            CLOUD_GETBOOKROOT,
            CLOUD_GETJPG,
            CLOUD_GETMAINMENU_XML,
            CLOUD_SEARCH,
            CREATE_TORUS,
            CallCenterStationManager,
            ClassLabs,
            ClonarEntirely,
            CloseForm,
            Contact,
            Contratar,
            Cotizacion,
            Cotizar,
            DownloadAssetBundle,
            Download_for_Event,
            Download_for_Mesh,
            Download_for_Miniature_Preview,
            Download_for_Page,
            ENLAZAR_ARCHIVOS,
            Email,
            FORGOTPASS_BY_EMAIL,
            FORGOTPASS_BY_USER,
            GET,
            GET_CACHEABLE_MULTI,
            GET_DEPOSITS,
            GET_MAINBOARD_TABLES,
            GET_RIVERS,
            GET_SERVICES,
            GET_UNCACHEABLE_MULTI,
            GET_VISTA_COTIZADOR,
            GenerarPDFCotizacion,
            Get,
            GetProgresOfProcess,
            GetProgress,
            HASHDATE,
            HTTP_REQUEST,
            IMG,
            IMGCREATOR_Request_DelReference,
            IMGCREATOR_Request_NuevoPACK_NUM,
            IMGLIST,
            Image,
            ImageRemove,
            ImageRequest,
            InternaMessage,
            LABEL_LIST,
            LOAD_HISTOLOGY,
            Load,
            LogOut,
            Logear,
            Login,
            MOVIE_REQUEST,
            MQS,
            MSQ_Transmissions,
            MYIMGGALLERY,
            MailType,
            MainMenu,
            Mesh,
            MqS,
            OPEN_PERSONAL_BOOK,
            OpenForm,
            PING_RESPONSE,
            PING_SEND,
            Ping,
            Publish_ATIMG_Request,
            QTGEN_TESTING_DB,
            Quotes_Bundle,
            REGISTER_USER,
            RESEND_ACTIVATIONCODE,
            RamSegment,
            Reemplazar,
            ReloadItems,
            RemoveNODE,
            Reporte,
            SEARCH_LOCAL_OR_DOWNLOAD_XML,
            SEND_SHARING_LINKS,
            Save,
            SearchedList,
            Send_DOWNLOAD_AND_SAVE_IMG,
            SentInstance,
            Set,
            Show,
            Signal,
            SqlDatatableGuester,
            SqlDatatablePrice,
            SwitchMENUs,
            SwitchPAGs,
            TRANSLATION,
            ToPLAN,
            TrackSheet,
            UPDATE_BOOK_TITLES,
            UPLOAD_TORUS,
            USER_LOGIN,
            WELCOME_MSG,
            WelcomeMSG,
            current_services,
            next_services,
            no_load,

        }
    }
}
