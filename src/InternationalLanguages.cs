/*
 * Holds each user-visible text of the program as a public string field and fills the fields in the
 * language of the operating system's installed UI. getInstance builds one shared object on its
 * first call and reads the two-letter ISO language code of the installed UI culture. It maps "zh"
 * to the internal key "cn" and passes the key to setAllText, which assigns all fields from one of
 * four hard-coded tables: Korean, Chinese, French, or English for everything else. Callers then
 * read the fields from the returned object, and the language choice is kept for the life of the
 * process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace SelreVia
{
    // [LOCALIZATION PROPERTY]
    // USE THIS CLASS TO LOAD ALL LANGUGE TEXT
    // STRING IS DIFFERRED BASED ON LOCALE
    public class InternationalLanguages
    {
        // variables
        public string IDS_BTN_STOP;
        /// <summary>
        /// The fields are public and writable, and all of them stay null until setAllText has run
        /// on this object, so read them only from the object returned by getInstance; a bare new
        /// InternationalLanguages() leaves every text null.
        /// </summary>
        public string IDS_BTN_CONVERT;
        public string IDS_BTN_OPEN_FOLDER;
        public string IDS_BTN_SELECT_FOLDER;
        public string IDS_BTN_ADD_FILE;
        public string IDS_BTN_REMOVE_FILE;
        /// <summary>
        /// Dialog choices whose English texts are Replace, Skip, Duplicate and Cancel.
        /// </summary>
        public string IDS_BTN_POPUP_REPLACE;
        public string IDS_BTN_POPUP_SKIP;
        public string IDS_BTN_POPUP_DUPLICATE;
        public string IDS_BTN_POPUP_CANCEL ;
        public string IDS_TXTFLD_OUTPUTFOLDER;
        public string IDS_TXTFLD_PROFILE;
        public string IDS_TXTFLD_OPNFLDRAFTRFNSH;
        /// <summary>
        /// IDS_TXT_POPUP_EXIST and IDS_TXT_POPUP_SAMENAME get the same sentence in every table, so
        /// either field shows the same message.
        /// </summary>
        public string IDS_TXT_POPUP_EXIST;
        public string IDS_BTN_POPUP_CLOSE;
        public string IDS_BTN_POPUP_OK;
        public string IDS_BTN_POPUP_OUTFLDRUNAVAILABLE;
        /// <summary>
        /// Per-job status words, in English Waiting, Paused, Converted and Processing.
        /// </summary>
        public string IDS_TXT_STATUS_WAITING;
        public string IDS_TXT_STATUS_PAUSED;
        public string IDS_TXT_STATUS_CONVERTED;
        /// <summary>
        /// Spelled with STAT rather than STATUS; a new language branch must assign this exact name,
        /// or the text stays null for that language.
        /// </summary>
        public string IDS_TXT_STAT_PROCESSING;
        /// <summary>
        /// Named PUASED as it stands; every branch of setAllText assigns it under this spelling.
        /// </summary>
        public string IDS_TXT_POPUP_PUASEDJOBS;
        public string IDS_TXT_POPUP_CLICKTOCONTINUE;
        public string IDS_TXT_POPUP_UNEXPECTEDREMOVE;
        public string IDS_TXT_POPUP_WANTTOSKIP;
        public string IDS_TXT_POPUP_ERROR;		
        public string IDS_TXT_POPUP_DOFORERROR;
        public string IDS_TXT_POPUP_SAMENAME;
        public string IDS_TXT_POPUP_MEMORYFULL;
        public string IDS_TXT_POPUP_STOPCONVERTING;
        public string IDS_TXT_POPUP_STOPCONVERTING2;
        public string IDS_TXT_POPUP_CONVERSIONCOMPLETE;
        public string IDS_TXT_POPUP_SUPPORT;
        public string IDS_TXT_POPUP_TRYAGAIN;
        public string IDS_TXT_POPUP_FAT32NOTSUPPORTED;
        /// <summary>
        /// Labels for a file's details, in English File Name, File List, Unsupported Format, Path,
        /// Audio, Duration and Status.
        /// </summary>
        public string IDS_TXT_FILENAME;
        public string IDS_TXT_FILELIST;
        public string IDS_TXT_UNSUPPORTED;
        public string IDS_TXT_PATH;
        public string IDS_TXT_AUDIO;
        public string IDS_TXT_DURATION;
        public string IDS_TXT_STATUS;
        /// <summary>
        /// Texts about updates, SD-card input and output folders, the do-not-show-again choice and
        /// the 64-bit need for Ultra-HD content.
        /// </summary>
        public string IDS_UPGRADE_AVAILABLE;
        public string IDS_DOWNLOADING;
        public string IDS_COPY_FROM_SD_CARD;
        public string IDS_INPUT_SD_CARD_PROBLEM;
        public string IDS_WANT_TO_CONTINUE;
        public string IDS_CANNOT_USE_SD_CARD;
        public string IDS_CHOOSE_ANOTHER_FOLDER;
        public string IDS_DO_NOT_SHOW_AGAIN;
        public string IDS_DATA_NOT_CONVERTED;
        public string IDS_UHD_REQUIRES_64_BIT;
        public string IDS_INPUT_FILE_NOT_FOUND;
        /// <summary>
        /// Quality selection texts; the three PROFILE_ strings name the levels Pro, HQ and Normal
        /// from highest to lowest in every table.
        /// </summary>
        public string IDS_SELECT_PROFILE;
        public string IDS_PROFILE_INSTRUCTION;
        public string IDS_PROFILE_PRO;
        public string IDS_PROFILE_HQ;
        public string IDS_PROFILE_NORMAL;
        public string IDS_TXT_RESOLUTION;


        // [LANGUAGE]
        // ADD LANGUAGE HERE
        // THIS GETS LANGUAGE FROM OS SETTING AND LOAD PROPER TEXT
        static string osLanguage()
        {
            // InstalledUICulture is the UI culture of the operating system installation rather
            // than the culture of the current thread; TwoLetterISOLanguageName gives its ISO 639-1
            // code, such as "ko", "fr", or "zh" for both Simplified and Traditional Chinese.
            return CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// Assigns every field from exactly one of four tables chosen by comparing lang against
        /// fixed keys; each branch sets the same 59 fields, so a field left out of a new branch
        /// would stay null for that language. Any key other than "ko", "cn" or "fr", including
        /// "en", lands in the final English branch.
        /// </summary>
        private void setAllText(string lang)
        {
            // Korean table; string == is an ordinal, case-sensitive comparison, so "KO" would fall
            // through to English.
            if (lang == "ko")
            {
                IDS_BTN_STOP               = "중지";
                IDS_BTN_CONVERT           = "변환";
                IDS_BTN_OPEN_FOLDER       = "폴더 열기"; 
                IDS_BTN_SELECT_FOLDER     = "폴더 선택";
                IDS_BTN_ADD_FILE          = "파일 추가";
                IDS_BTN_REMOVE_FILE       = "파일 제거";
                IDS_BTN_POPUP_REPLACE      = "교체";
                IDS_BTN_POPUP_SKIP         = "건너뛰기";
                IDS_BTN_POPUP_DUPLICATE    = "복제";
                IDS_BTN_POPUP_CANCEL       = "취소";
                IDS_TXTFLD_OUTPUTFOLDER    = "결과물 폴더";
                IDS_TXTFLD_PROFILE          = "화질";
                IDS_TXTFLD_OPNFLDRAFTRFNSH = "변환이 끝나면, 해당 폴더를 보여줍니다.";
                IDS_TXT_POPUP_EXIST        = "이미 같은 이름의 파일이 존재합니다.";
                IDS_BTN_POPUP_CLOSE        = "닫기";
                IDS_BTN_POPUP_OK           = "확인";
                IDS_BTN_POPUP_OUTFLDRUNAVAILABLE = "결과 폴더가 없습니다.";
                IDS_TXT_STATUS_WAITING = "대기중";
                IDS_TXT_STATUS_PAUSED = "일시 중지";
                IDS_TXT_STATUS_CONVERTED = "변환 완료";
                IDS_TXT_STAT_PROCESSING = "진행중";
                IDS_TXT_POPUP_PUASEDJOBS = "일시정지된 Job이 있습니다.";
                IDS_TXT_POPUP_CLICKTOCONTINUE = "계속하시려면, 변환을 눌러주십시오.";
                IDS_TXT_POPUP_UNEXPECTEDREMOVE = "기기와의 연결이 갑자기 끊어졌습니다.";
                IDS_TXT_POPUP_WANTTOSKIP = "건너뛰시겠습니까?";
                IDS_TXT_POPUP_ERROR = "파일 변환 중 문제가 발생했습니다.";
                IDS_TXT_POPUP_DOFORERROR = "다음번 문제에도 동일하게 적용합니다.";
                IDS_TXT_POPUP_SAMENAME = "이미 같은 이름의 파일이 존재합니다.";
                IDS_TXT_POPUP_MEMORYFULL = "메모리에 사용 공간이 없습니다.";
                IDS_TXT_POPUP_STOPCONVERTING = "변환을 중지하시겠습니까?";
                IDS_TXT_POPUP_STOPCONVERTING2 = "진행중인 변환작업은 중지됩니다.";
                IDS_TXT_POPUP_CONVERSIONCOMPLETE = "작업이 성공적으로 완료되었습니다.";
                // Each \r\n embeds a line break inside the text, splitting the message into two
                // lines.
                IDS_TXT_POPUP_SUPPORT = "Quavilor Movie Converter는 64-bit OS 만 지원합니다. \r\n (Windows 7 과 Mac OS 10.7 이후 버전)";
                IDS_TXT_POPUP_TRYAGAIN = "재시도";
                IDS_TXT_POPUP_FAT32NOTSUPPORTED = "Quavilor Movie Converter는 FAT32 파일 시스템을 지원하지 \r\n 않습니다.";
                IDS_TXT_FILENAME = "파일이름";
                IDS_TXT_FILELIST = "파일 리스트";
                IDS_TXT_UNSUPPORTED = "지원하지 않는 포맷";
                IDS_TXT_PATH = "경로";
                IDS_TXT_AUDIO = "오디오";
                IDS_TXT_DURATION = "재생시간";
                IDS_TXT_STATUS = "상태";
                IDS_UPGRADE_AVAILABLE = "Quavilor Movie Converter의 최신버전이 있습니다. \r\n최신 버전으로 업데이트 하시겠습니까?";
                IDS_DOWNLOADING = "다운로드 중..";
                IDS_COPY_FROM_SD_CARD = "카메라의 SD 카드로부터 동영상 파일을 컴퓨터의 \r\n 저장공간으로 복사해 주십시오.";
                IDS_INPUT_SD_CARD_PROBLEM = "SD카드에서 입력을 받아들이면 성능저하가 발생할 수 있습니다.";
                IDS_WANT_TO_CONTINUE = "계속하시겠습니까?";
                IDS_CANNOT_USE_SD_CARD = "SD 카드의 폴더를 사용할 수 없습니다.";
                IDS_CHOOSE_ANOTHER_FOLDER = "다른 폴더를 선택하십시오.";
                IDS_DO_NOT_SHOW_AGAIN = "이 메시지를 다시 표시하지 않습니다.";
                IDS_DATA_NOT_CONVERTED = "일부 데이터가 변환되지 않았습니다.";
                IDS_UHD_REQUIRES_64_BIT = "Ultra-HD 컨텐츠를 변환하기 위해서는 64-bit OS가 필요합니다.";
                IDS_INPUT_FILE_NOT_FOUND = "입력 파일을 찾을 수 없습니다.";
                IDS_SELECT_PROFILE = "비디오 화질을 선택해 주세요.";
                IDS_PROFILE_INSTRUCTION = "변경하고자 하는 파일 선택을 위해서, 상단의 체크박스를 이용하세요.";
                IDS_PROFILE_PRO = "프로 (최고)";
                IDS_PROFILE_HQ = "고품질 (고)";
                IDS_PROFILE_NORMAL = "일반 (저)";
                IDS_TXT_RESOLUTION = "해상도";
            }
            else if (lang == "cn")
            {
                // Chinese table, selected by the internal key "cn" that getInstance substitutes
                // for the ISO code "zh", so Simplified and Traditional Chinese systems both
                // receive these texts.
                IDS_BTN_STOP = "停止";
                IDS_BTN_CONVERT = "转换";
                IDS_BTN_OPEN_FOLDER = "打开文件夹";
                IDS_BTN_SELECT_FOLDER = "选择文件夹";
                IDS_BTN_ADD_FILE = "添加文件";
                IDS_BTN_REMOVE_FILE = "移除文件。";
                IDS_BTN_POPUP_REPLACE = "替换";
                IDS_BTN_POPUP_SKIP = "跳过";
                IDS_BTN_POPUP_DUPLICATE = "重复";
                IDS_BTN_POPUP_CANCEL = "取消";
                IDS_TXTFLD_OUTPUTFOLDER = "输出文件夹";
                IDS_TXTFLD_PROFILE = "质量";
                IDS_TXTFLD_OPNFLDRAFTRFNSH = "完成后打开文件夹。";
                IDS_TXT_POPUP_EXIST = "该位置已有一个名称相同的文件。";
                IDS_BTN_POPUP_CLOSE = "关闭";
                IDS_BTN_POPUP_OK = "确定";
                IDS_BTN_POPUP_OUTFLDRUNAVAILABLE = "输出文件夹不可用。";
                IDS_TXT_STATUS_WAITING = "等待中";
                IDS_TXT_STATUS_PAUSED = "已暂停";
                IDS_TXT_STATUS_CONVERTED = "已转换";
                IDS_TXT_STAT_PROCESSING = "处理中";
                IDS_TXT_POPUP_PUASEDJOBS = "有一些已暂停的作业。";
                IDS_TXT_POPUP_CLICKTOCONTINUE = "点击转换以继续。";
                IDS_TXT_POPUP_UNEXPECTEDREMOVE = "设备被意外移除。";
                IDS_TXT_POPUP_WANTTOSKIP = "是否要跳过？";
                IDS_TXT_POPUP_ERROR = "在转换文件时发生错误。";
                IDS_TXT_POPUP_DOFORERROR = "对所有错误执行此操作。";
                IDS_TXT_POPUP_SAMENAME = "该位置已有一个名称相同的文件。";
                IDS_TXT_POPUP_MEMORYFULL = "内存已满。";
                IDS_TXT_POPUP_STOPCONVERTING = "是否确定要停止转换文件？";
                IDS_TXT_POPUP_STOPCONVERTING2 = "转换文件将停止。";
                IDS_TXT_POPUP_CONVERSIONCOMPLETE = "操作成功完成。";
                IDS_TXT_POPUP_SUPPORT = "SelreVia 只支持 64 位操作系统（Windows 7 和 Mac OS 10.7 或更高版本）。";
                IDS_TXT_POPUP_TRYAGAIN = "请重试。";
                IDS_TXT_POPUP_FAT32NOTSUPPORTED = "SelreVia 不支持FAT32文件系统。";
                IDS_TXT_FILENAME = "文件名";
                IDS_TXT_FILELIST = "文件列表";
                IDS_TXT_UNSUPPORTED = "不支持的格式";
                IDS_TXT_PATH = "路径";
                IDS_TXT_AUDIO = "音频";
                IDS_TXT_DURATION = "持续时间";
                IDS_TXT_STATUS = "状态";
                IDS_UPGRADE_AVAILABLE = "SelreVia 已推出最新版本。 \r\n是否要更新至最新版本？";
                IDS_DOWNLOADING = "下加載。";
                IDS_COPY_FROM_SD_CARD = "请从SD卡到电脑的存储设备复制你的电影文件。";
                IDS_INPUT_SD_CARD_PROBLEM = "接受从SD卡输入会导致性能下降。";
                IDS_WANT_TO_CONTINUE = "你要继续吗？";
                IDS_CANNOT_USE_SD_CARD = "在SD卡上的文件夹无法使用。";
                IDS_CHOOSE_ANOTHER_FOLDER = "请选择其他文件夹。";
                IDS_DO_NOT_SHOW_AGAIN = "不再显示此消息。";
                IDS_DATA_NOT_CONVERTED = "一些数据没有被转换。";
                IDS_UHD_REQUIRES_64_BIT = "Ultra-HD内容转换需要64位操作系统。";
                IDS_INPUT_FILE_NOT_FOUND = "输入文件未找到。";
                IDS_SELECT_PROFILE = "选择视频质量。";
                IDS_PROFILE_INSTRUCTION = "使用上面的复选框选择文件来更改。";
                IDS_PROFILE_PRO = "专业 (最高)";
                IDS_PROFILE_HQ = "高质量 (高)";
                IDS_PROFILE_NORMAL = "标准 (低)";
                IDS_TXT_RESOLUTION = "分辨率";
            }
            else if (lang == "fr")
            {
                IDS_BTN_STOP = "Arrêter";
                IDS_BTN_CONVERT = "Convertir";
                IDS_BTN_OPEN_FOLDER = "Ouvrir le dossier";
                IDS_BTN_SELECT_FOLDER = "Sélectionner le dossier";
                IDS_BTN_ADD_FILE = "Ajouter le fichier";
                IDS_BTN_REMOVE_FILE = "upprimer le fichier";
                IDS_BTN_POPUP_REPLACE = "Remplacerr";
                IDS_BTN_POPUP_SKIP = "Ignorer";
                IDS_BTN_POPUP_DUPLICATE = "Dupliquer";
                IDS_BTN_POPUP_CANCEL = "Annuler";
                IDS_TXTFLD_OUTPUTFOLDER = "Dossier de sortie";
                IDS_TXTFLD_PROFILE = "Qualité";
                IDS_TXTFLD_OPNFLDRAFTRFNSH = "Ouvrir le dossier une fois terminé.";
                IDS_TXT_POPUP_EXIST = "Un fichier de même nom et au même emplacement existe déjà.";
                IDS_BTN_POPUP_CLOSE = "Fermer";
                IDS_BTN_POPUP_OK = "Ok";
                IDS_BTN_POPUP_OUTFLDRUNAVAILABLE = "Aucun dossier de sortie disponible.";
                IDS_TXT_STATUS_WAITING = "En attente";
                IDS_TXT_STATUS_PAUSED = "Paused";
                IDS_TXT_STATUS_CONVERTED = "Convertis";
                IDS_TXT_STAT_PROCESSING = "Traitement";
                IDS_TXT_POPUP_PUASEDJOBS = "Certaines tâches sont interrompues.";
                IDS_TXT_POPUP_CLICKTOCONTINUE = "Cliquez sur Convertir pour continuer.";
                IDS_TXT_POPUP_UNEXPECTEDREMOVE = "L'appareil a été retiré de manière imprévue.";
                IDS_TXT_POPUP_WANTTOSKIP = "Voulez-vous ignorer\u00A0?";
                IDS_TXT_POPUP_ERROR = "Une erreur s'est produite lors de la conversion de fichier.";
                IDS_TXT_POPUP_DOFORERROR = "Répéter pour chaque erreur.";
                IDS_TXT_POPUP_SAMENAME = "Un fichier de même nom et au même emplacement existe déjà.";
                IDS_TXT_POPUP_MEMORYFULL  = "La mémoire est saturée.";
                IDS_TXT_POPUP_STOPCONVERTING = "Voulez-vous vraiment arrêter la conversion de fichiers\u00A0?";
                IDS_TXT_POPUP_STOPCONVERTING2 = "La conversion de fichiers sera arrêtée.";
                IDS_TXT_POPUP_CONVERSIONCOMPLETE = "L'opération s'est terminée avec succès.";
                IDS_TXT_POPUP_SUPPORT = "SelreVia gère uniquement les systèmes d'exploitation 64\u00A0bits (Windows 7 et Mac OS 10.7 et ultérieurs).";
                IDS_TXT_POPUP_TRYAGAIN = "Réessayer.";
                IDS_TXT_POPUP_FAT32NOTSUPPORTED = "SelreVia ne supporte pas le système de fichiers FAT32.";
                IDS_TXT_FILENAME = "Nom du fichier";
                IDS_TXT_FILELIST = "Liste de fichiers";
                IDS_TXT_UNSUPPORTED = "Format non pris en charge";
                IDS_TXT_PATH = "Chemin d'accès";
                IDS_TXT_AUDIO = "Audio";
                IDS_TXT_DURATION = "Durée";
                IDS_TXT_STATUS = "État";
                IDS_UPGRADE_AVAILABLE = "La derniere version d'SelreVia est disponible. \r\nSouhaitez-vous installer la derniere version ?";
                IDS_DOWNLOADING = "Telechargement...";
                IDS_COPY_FROM_SD_CARD = "Copiez vos fichiers vidéo à partir de la carte SD dans l'appareil de stockage informatique.";
                IDS_INPUT_SD_CARD_PROBLEM = "Les fichiers d'entrée à partir d'une carte SD provoquent un ralentissement des performances et les retards inutiles.";
                IDS_WANT_TO_CONTINUE = "Voulez-vous continuer?";
                IDS_CANNOT_USE_SD_CARD = "Un dossier sur une carte SD ne peut pas être utilisé.";
                IDS_CHOOSE_ANOTHER_FOLDER = "S'il vous plaît choisir un autre dossier.";
                IDS_DO_NOT_SHOW_AGAIN = "Ne plus afficher ce message.";
                IDS_DATA_NOT_CONVERTED = "Certaines données n'ont pas été convertis.";
                IDS_UHD_REQUIRES_64_BIT = "Ultra-HD conversion de contenu nécessite OS 64-bit.";
                IDS_INPUT_FILE_NOT_FOUND = "Le fichier d'entrée est introuvable.";
                IDS_SELECT_PROFILE = "Sélectionnez la qualité de la vidéo.";
                IDS_PROFILE_INSTRUCTION = "Sélectionnez les fichiers à modifier en cochant les cases ci-dessous.";
                IDS_PROFILE_PRO = "Pro (Maximum)";
                IDS_PROFILE_HQ = "HQ (Haute)";
                IDS_PROFILE_NORMAL = "Normale (Basse)";
                IDS_TXT_RESOLUTION = "Resolution";
            }
            else
            {
                // English fallback for every key not matched above, including the "en" that
                // getInstance passes for all languages other than Korean, French and Chinese; for
                // example a German system yields "de", which reaches this branch.
                IDS_BTN_STOP = "Stop";
                IDS_BTN_CONVERT = "Convert";
                IDS_BTN_OPEN_FOLDER = "Open Folder";
                IDS_BTN_SELECT_FOLDER = "Select Folder";
                IDS_BTN_ADD_FILE = "Add File";
                IDS_BTN_REMOVE_FILE = "Remove File";
                IDS_BTN_POPUP_REPLACE = "Replace";
                IDS_BTN_POPUP_SKIP = "Skip";
                IDS_BTN_POPUP_DUPLICATE = "Duplicate";
                IDS_BTN_POPUP_CANCEL = "Cancel";
                IDS_TXTFLD_OUTPUTFOLDER = "Output Folder";
                IDS_TXTFLD_PROFILE = "Quality";
                IDS_TXTFLD_OPNFLDRAFTRFNSH = "Open folder when finished.";
                IDS_TXT_POPUP_EXIST = "There is already a file with the same name in this location.";
                IDS_BTN_POPUP_CLOSE = "Close";
                IDS_BTN_POPUP_OK = "Ok";
                IDS_BTN_POPUP_OUTFLDRUNAVAILABLE = "Output folder is not available.";
                IDS_TXT_STATUS_WAITING = "Waiting";
                IDS_TXT_STATUS_PAUSED = "Paused";
                IDS_TXT_STATUS_CONVERTED = "Converted";
                IDS_TXT_STAT_PROCESSING = "Processing";
                IDS_TXT_POPUP_PUASEDJOBS = "There are some paused jobs.";
                IDS_TXT_POPUP_CLICKTOCONTINUE = "Click Convert to continue.";
                IDS_TXT_POPUP_UNEXPECTEDREMOVE = "The device was unexpectedly removed.";
                IDS_TXT_POPUP_WANTTOSKIP = "Do you want to skip?";
                IDS_TXT_POPUP_ERROR = "An error occurred while converting a file.";
                IDS_TXT_POPUP_DOFORERROR = "Do this for all errors.";
                IDS_TXT_POPUP_SAMENAME = "There is already a file with the same name in this location.";
                IDS_TXT_POPUP_MEMORYFULL = "The memory is full.";
                IDS_TXT_POPUP_STOPCONVERTING = "Are you sure you want to stop converting files?";
                IDS_TXT_POPUP_STOPCONVERTING2 = "Converting files will be stopped.";
                IDS_TXT_POPUP_CONVERSIONCOMPLETE = "The operation completed successfully.";			
                IDS_TXT_POPUP_SUPPORT = "SelreVia only supports 64-bit OS (Windows 7 and Mac OS 10.7 and later).";
                IDS_TXT_POPUP_TRYAGAIN = "Try Again.";
                IDS_TXT_POPUP_FAT32NOTSUPPORTED = "SelreVia does not support FAT32 file system.";
                IDS_TXT_FILENAME = "File Name";			
                IDS_TXT_FILELIST = "File List";			
                IDS_TXT_UNSUPPORTED = "Unsupported Format";			
                IDS_TXT_PATH = "Path";			
                IDS_TXT_AUDIO = "Audio";			
                IDS_TXT_DURATION = "Duration";			
                IDS_TXT_STATUS = "Status";			
                IDS_UPGRADE_AVAILABLE = "The latest version of SelreVia is available. \r\nDo you want to update to the latest version?";			
                IDS_DOWNLOADING = "Downloading..";			
                IDS_COPY_FROM_SD_CARD = "Please copy your movie files from SD card to computer storage device.";
                IDS_INPUT_SD_CARD_PROBLEM = "Input files from an SD card cause slow performance and unnecessary delay.";
                IDS_WANT_TO_CONTINUE = "Do you want to continue?";
                IDS_CANNOT_USE_SD_CARD = "A folder on an SD card cannot be used.";
                IDS_CHOOSE_ANOTHER_FOLDER = "Please choose another folder.";
                IDS_DO_NOT_SHOW_AGAIN = "Do not show this message again.";
                IDS_DATA_NOT_CONVERTED = "Some data have not been converted.";
                IDS_UHD_REQUIRES_64_BIT = "Ultra-HD content conversion requires 64-bit OS.";
                IDS_INPUT_FILE_NOT_FOUND = "The input file was not available.";
                IDS_SELECT_PROFILE = "Select video quality.";
                IDS_PROFILE_INSTRUCTION = "Use checkbox above to select files to be modified. ";
                IDS_PROFILE_PRO = "Pro (Maximum)";
                IDS_PROFILE_HQ = "HQ (High)";
                IDS_PROFILE_NORMAL = "Normal (Low)";
                IDS_TXT_RESOLUTION = "Resolution";
            }
        }

        /// <summary>
        /// Shared object built lazily by getInstance; once set it is never replaced, so the
        /// language picked at first use holds until the process ends.
        /// </summary>
        private static InternationalLanguages instance;
        // [STATIC METHOD]
        // get 1 instance
        public static InternationalLanguages getInstance()
        {
            // Only the first call builds and fills the object; later calls go straight to the
            // return and reuse the same texts.
            if (instance == null)
            {
                instance = new InternationalLanguages();

                // For example "ko" on a Korean installation, "zh" on a Chinese one, "de" on a
                // German one.
                string lang = osLanguage();
                // "zh" is renamed to "cn" because setAllText keys its Chinese table by "cn";
                // without this step Chinese systems would get English.
                if (lang == "zh")
                {
                    lang = "cn";
                }
                // Repeats the keys setAllText knows and sends "en" for the rest: "fr" passes
                // through unchanged, "de" becomes "en". A new language needs both this test and a
                // matching branch in setAllText.
                if (lang == "ko" || lang == "fr" || lang == "cn")
                {
                    instance.setAllText(lang);
                }
                else
                {
                    // setAllText has no "en" branch of its own; "en" is handled like any other
                    // unmatched key by its last branch.
                    instance.setAllText("en");
                }
            }
            // Returns the same object on every call, so a caller that changes a field changes it
            // for every other reader too.
            return instance;
        }
    }
}
