/*
 * Supplies the French interface text as a table from string keys to display strings. Each call of
 * array builds and returns a new Hashtable, so one caller changing its table leaves any other
 * caller's table untouched. Keys are grouped by screen: general names, menus, the main page, the
 * about page, the generation window, the update check, the generated list and the right-click
 * entry. Other code reads entries by key, as generate.textLoad does with titleGenerate,
 * labelGenerateBeing and labelGenerateInfos.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ListerUnDossier {
    /// <summary>
    /// Holds no state; its one static method is all there is to it.
    /// </summary>
    class FrenchLanguage {
        /// <summary>
        /// Builds the table with a collection initializer, which calls Add once per pair in the
        /// order written. A key written twice makes Add throw ArgumentException when the method
        /// runs, so every key must be unique. The default Hashtable compares string keys
        /// case-sensitively, so a caller must spell a key exactly as it appears here, and reading
        /// an absent key returns null instead of throwing.
        /// </summary>
        public static Hashtable array() {
			// Texte
			Hashtable lang = new Hashtable {
				// Général
				{ "softName" , "LUD" },
				{ "defaultFileName" , "Liste" },
				
				// Menus
				{ "menuUpdate" , "Mise à jour" },
				{ "menuLangue" , "Langue" },
				{ "menuAbout" , "À propos" },
				{ "menuOther" , "Autres" },
				{ "menuAddRightClick" , "Ajouter au clic droit" },
				{ "menuRememberSettings" , "Mémoriser les paramètres" },
				{ "menuResetSettings" , "Réinitialiser les paramètres" },
				{ "menuLangueFrench" , "Français" },
				{ "menuLangueEnglish" , "Anglais" },
				
				// Page principale
				{ "groupBoxDirToList" , "Dossier(s) à lister" },
				{ "groupBoxOutputFolder" , "Dossier où sera créé la liste" },
				{ "groupBoxDisplayOption" , "Options d\'affichage" },
				{ "groupBoxFilter" , "Filtrage" },
				{ "groupBoxSort" , "Tri" },
				{ "groupBoxOut" , "Sortie" },
				{ "checkboxFileSize" , "Poids des fichiers" },
				{ "checkboxNumberItems" , "Nombre d\'éléments de chaque dossier" },
				{ "checkboxDateFolders" , "Des dossiers" },
				{ "checkboxDateFiles" , "Des fichiers" },
				{ "checkboxListFolders" , "Les dossiers" },
				{ "checkboxListFiles" , "Les fichiers" },
				{ "checkboxHiddenFilesFolders" , "Inclure les dossiers et fichiers cachés" },
				{ "checkboxContentSubdir" , "Inclure le contenu des sous-répertoires" },
				{ "checkboxHideFolder" , "Cacher le dossier" },
				{ "checkboxZipList" , "Zipper la liste" },
				{ "radioInclude" , "Inclure" },
				{ "radioExclude" , "Exclure" },
				{ "radioOnLine" , "En ligne" },
				{ "radioInFolder" , "Dans un dossier" },
				{ "labelCreationDate" , "Date de création :" },
				{ "labelDateFormat" , "Format de la date" },
				{ "labelExtensions" , "Extensions :" },
				{ "labelList" , "Lister :" },
				{ "labelSortingBy" , "Trier par" },
				{ "labelOrderBy" , "Par ordre" },
				{ "labelHtmlSource" , "Source HTML :" },
				{ "labelPassArchive" , "Mot de passe de l\'archive" },
				{ "fieldFormatDate" , "Le dd/MM/yyyy à HH\\hmm" },
				{ "fieldFilterAll" , "TOUT" },
				{ "fieldSelectName" , "Nom" },
				{ "fieldSelectType" , "Type" },
				{ "fieldSelectSize" , "Taille" },
				{ "fieldSelectDate" , "Date" },
				{ "fieldSelectAsc" , "Croissant" },
				{ "fieldSelectDesc" , "Décroissant" },
				{ "errorProtectDir" , "Ce dossier est protégé en écriture ! Modifier cet emplacement ou relancez l\'application en tant qu\'administrateur !" },
				{ "toolTipParam" , "Paramètres" },
				{ "toolTipOnLine" , "La liste nécessitera obligatoirement d\'une\nconnexion internet pour être lu correctement" },
				{ "toolTipHtmlInDir" , "Si la liste est déplacée, ce dossier la\nsuivra automatiquement" },
				{ "toolTipZip" , "Utile si vous voulez gagner de la place ou\njoindre la liste dans un mail" },
				{ "toolTipFormatDate" , "dd = Jour\nMM = Mois\nyyyy = Année\nHH = Heure\nmm = Minute\nss = Seconde\n\nPour utiliser un de ces caractères normalement,\néchappez le avec un \\" },
				{ "specialFolderDesktop" , "Bureau" },
				{ "specialFolderDocuments" , "Mes documents" },
				{ "filter" , "Document HTM (.htm)|*.htm|Document HTML (.html)|*.html|Document TXT (.txt)|*.txt" },
				{ "buttonGenerate" , "Générer la liste" },
				
				// Page à propos
				{ "titleAbout" , "À propos" },
				{ "labelAboutInfos" , "LUD © Freeware : Version" },
				{ "labelAboutAuthor" , "Programmé par Jean Dupont" },
				{ "toolTipFaceBook" , "Suivre l\'application sur Facebook" },
				{ "toolTipGooglePlus" , "Suivre l\'application sur Google +" },
				{ "toolTipRSS" , "Flux RSS de l\'application" },
				{ "toolTipHome" , "Visiter le site officiel de l\'application" },
				{ "toolTipDon" , "Faire un don à l\'auteur de l\'application" },
				{ "toolTipCom" , "Bugs, critiques, idées ou commentaires" },
				
				// Génération
				{ "titleGenerate" , "Génération du fichier" },
				{ "labelGenerateBeing" , "Le fichier est en cours de génération..." },
				{ "labelGenerateInfos" , "Ce processus peut durer plusieurs minutes !" },
				
				// Mise à jour
				{ "titleUpdate" , "Mise à jour" },
				{ "labelUpdateCheck" , "Vérification de mise à jour en cours..." },
				{ "labelUpdateOk" , "L\'utilitaire est parfaitement à jour !" },
				{ "labelUpdateNotOk1" , "Vous utilisez la version " },
				{ "labelUpdateNotOk2" , "\nLa dernière version est la " },
				{ "labelUpdateNotOk3" , " !" },
				{ "linkUpdateOfficialSite" , "Site officiel" },
				{ "errorLine" , "Echec de la connexion au serveur !" },

				// Liste
				{ "listDirInfoName" , "Répertoire : " },
				{ "listDirInfoName2" , "Liste multiple" },
				{ "listToolTipPath" , "Chemin d\'accès :" },
				{ "listHome" , "Visitez le site officiel de l\'application" },
				{ "listHome2" , "Site officiel de l\'application :" },
				{ "listTitleTop" , "Remonter" },
				{ "listTitleExpandAll" , "Plier/déplier la liste" },
				{ "listNbFolders" , "dossiers" },
				{ "listNbFolder" , "dossier" },
				{ "listNbFiles" , "fichiers" },
				{ "listNbFile" , "fichier" },
				{ "listEmpty" , "Vide" },
				{ "rightClick" , "Lister ce dossier" },
			};
		   
		    // Some values are read as formats by other code. In fieldFormatDate, the doubled
		    // backslash in the source becomes a single backslash in the string, which is the .NET
		    // custom date format escape; it makes h print as a letter, so a time of 14:07 shows as
		    // 14h07 after the day, month and year. The filter value holds three
		    // description|pattern pairs in file dialog Filter form, with *.htm first. Each \n in
		    // the tooltips and in labelUpdateNotOk2 is a real line break in the displayed text.
		    return lang;
		}
	}
}
