-- Schéma de la base Meltetec (SQLite, par le stand-in de SQL Server). Les colonnes suivent l'ordre
-- des INSERT sans liste de colonnes du programme. Types : INT -> Int32, BIT -> Boolean,
-- DATETIME -> DateTime (texte 'aaaa-mm-jj hh:mm:ss'), VARCHAR -> String. COLLATE NOCASE tient lieu
-- de la collation du serveur (insensible à la casse).

CREATE TABLE Pays (CodePays VARCHAR(2) COLLATE NOCASE NOT NULL PRIMARY KEY, NomPays VARCHAR(50) COLLATE NOCASE NOT NULL,
	NomRegion VARCHAR(50) COLLATE NOCASE, FormatTelephone VARCHAR(50) COLLATE NOCASE, FormatCodePostal VARCHAR(50) COLLATE NOCASE);
CREATE TABLE Province (CodePays VARCHAR(2) COLLATE NOCASE NOT NULL, CodeProvince VARCHAR(3) COLLATE NOCASE NOT NULL,
	NomProvince VARCHAR(50) COLLATE NOCASE NOT NULL, PRIMARY KEY (CodePays, CodeProvince));
CREATE TABLE Couleur (CodeCouleur VARCHAR(6) COLLATE NOCASE NOT NULL PRIMARY KEY, Description VARCHAR(50) COLLATE NOCASE NOT NULL);
CREATE TABLE GroupeUsager (CodeGroupeUsager INT NOT NULL PRIMARY KEY, Nom VARCHAR(50) COLLATE NOCASE NOT NULL,
	Description VARCHAR(255) COLLATE NOCASE);
CREATE TABLE Interface (CodeInterface INT NOT NULL PRIMARY KEY, NomItemMenu VARCHAR(50) COLLATE NOCASE NOT NULL,
	Description VARCHAR(255) COLLATE NOCASE);
CREATE TABLE GroupeUsagerInterface (CodeGroupeUsager INT NOT NULL, CodeInterface INT NOT NULL,
	PRIMARY KEY (CodeGroupeUsager, CodeInterface));
CREATE TABLE ParametresSysteme (NomEntreprise VARCHAR(100) COLLATE NOCASE, AutoCodeClient BIT NOT NULL, AppliquerSecurite BIT NOT NULL);
CREATE TABLE ParametresUsager (CodeUsager VARCHAR(15) COLLATE NOCASE NOT NULL PRIMARY KEY,
	CodeRegionalDefaut VARCHAR(3) COLLATE NOCASE, CodePaysDefaut VARCHAR(2) COLLATE NOCASE, CodeProvinceDefaut VARCHAR(3) COLLATE NOCASE,
	MaxResultatClient INT NOT NULL, MaxResultatRendezvous INT NOT NULL, AlerteSurOuverture BIT NOT NULL, RechercheProchainJour BIT NOT NULL);
CREATE TABLE GroupeSpecialiste (CodeGroupeSpecialiste INT NOT NULL PRIMARY KEY, Description VARCHAR(100) COLLATE NOCASE NOT NULL);
CREATE TABLE Specialiste (CodeSpecialiste INT NOT NULL PRIMARY KEY, Nom VARCHAR(50) COLLATE NOCASE, Prenom VARCHAR(50) COLLATE NOCASE,
	IntervallePlage INT, EstActif BIT NOT NULL, CodeGroupeSpecialiste INT);
CREATE TABLE Usager (CodeUsager VARCHAR(15) COLLATE NOCASE NOT NULL PRIMARY KEY, CodeGroupeUsager INT NOT NULL, CodeSpecialiste INT,
	Prenom VARCHAR(50) COLLATE NOCASE, Nom VARCHAR(50) COLLATE NOCASE, MotPasse VARCHAR(15) COLLATE NOCASE);
CREATE TABLE UsagerGroupeSpecialiste (CodeUsager VARCHAR(15) COLLATE NOCASE NOT NULL, CodeGroupeSpecialiste INT NOT NULL,
	PRIMARY KEY (CodeUsager, CodeGroupeSpecialiste));
CREATE TABLE Commentaire (CodeCommentaire INT NOT NULL PRIMARY KEY, Commentaire VARCHAR(8000) COLLATE NOCASE);
CREATE TABLE Client (CodeDossier INT NOT NULL PRIMARY KEY, Nom VARCHAR(50) COLLATE NOCASE, Prenom VARCHAR(50) COLLATE NOCASE,
	Sexe VARCHAR(1) COLLATE NOCASE, DateNaissance DATETIME, Adresse VARCHAR(50) COLLATE NOCASE, Ville VARCHAR(25) COLLATE NOCASE,
	CodePays VARCHAR(2) COLLATE NOCASE, CodeProvince VARCHAR(3) COLLATE NOCASE, CodePostal VARCHAR(10) COLLATE NOCASE,
	TelephoneResidence VARCHAR(30) COLLATE NOCASE, TelephoneTeleavertisseur VARCHAR(30) COLLATE NOCASE,
	TelephoneCellulaire VARCHAR(30) COLLATE NOCASE, TelephoneBureau VARCHAR(30) COLLATE NOCASE, Reference VARCHAR(100) COLLATE NOCASE,
	EstPaye BIT, DateOuvertureDossier DATETIME, DateDerniereVisite DATETIME, CodeCommentaire INT,
	CodeClientAffiche VARCHAR(20) COLLATE NOCASE, RegionAutre VARCHAR(50) COLLATE NOCASE);
CREATE TABLE CodeDossierLibre (CodeClientAffiche INT NOT NULL PRIMARY KEY);
CREATE TABLE TypeRendezVous (CodeTypeRendezVous INT NOT NULL PRIMARY KEY, Description VARCHAR(50) COLLATE NOCASE,
	CodeCouleur VARCHAR(6) COLLATE NOCASE, Repetition INT, CodeCommentaire INT, NecessiteClient BIT, Priorite INT, EstActif BIT);
CREATE TABLE RendezVous (CodeSpecialiste INT NOT NULL, DateHeure DATETIME NOT NULL, CodeTypeRendezVous INT, CodeDossier INT,
	CodeCommentaire INT, EstADeplacer INT NOT NULL DEFAULT 0, Etat VARCHAR(3) COLLATE NOCASE, Description VARCHAR(90) COLLATE NOCASE,
	PRIMARY KEY (CodeSpecialiste, DateHeure, EstADeplacer));
CREATE TABLE Alerte (codeAlerte INT NOT NULL PRIMARY KEY, codeSpecialiste INT, dateHeure DATETIME, dateAlerte DATETIME,
	codeUsager VARCHAR(15) COLLATE NOCASE, estADeplacer INT NOT NULL DEFAULT 0);
CREATE TABLE PlageHoraire (Date DATETIME NOT NULL, CodeSpecialiste INT NOT NULL, HeureDebut DATETIME NOT NULL, HeureFin DATETIME NOT NULL,
	CodeTypeRendezVous INT NOT NULL, PRIMARY KEY (Date, CodeSpecialiste, HeureDebut, HeureFin, CodeTypeRendezVous));
CREATE TABLE GroupeQuestion (CodeGroupeQuestion INT NOT NULL PRIMARY KEY, Nom VARCHAR(25) COLLATE NOCASE NOT NULL);
CREATE TABLE Question (CodeQuestion INT NOT NULL PRIMARY KEY, CodeGroupeQuestion INT NOT NULL, Titre VARCHAR(20) COLLATE NOCASE NOT NULL,
	Enonce VARCHAR(255) COLLATE NOCASE NOT NULL, TypeReponse VARCHAR(20) COLLATE NOCASE, CodeListeValeur INT NOT NULL,
	ValeurDefaut VARCHAR(100) COLLATE NOCASE NOT NULL, Ordre INT NOT NULL, Obligatoire BIT NOT NULL);
CREATE TABLE ListeValeur (CodeListeValeur INT NOT NULL, Valeur VARCHAR(100) COLLATE NOCASE NOT NULL, PRIMARY KEY (CodeListeValeur, Valeur));
CREATE TABLE Reponse (CodeDossier INT NOT NULL, CodeQuestion INT NOT NULL, Valeur VARCHAR(255) COLLATE NOCASE,
	PRIMARY KEY (CodeDossier, CodeQuestion));
