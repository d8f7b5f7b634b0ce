-- gzl_init_fr_demo : ajoute à gzl_init_fr une clinique de démonstration, sous les limites de la
-- démo (5 clients, 3 spécialistes, 10 rendez-vous). @lundi est le lundi de la semaine d'installation.

INSERT INTO GroupeSpecialiste VALUES (1, 'Médecins');
INSERT INTO Specialiste VALUES (1, 'Tremblay', 'Julie', 15, 1, 1), (2, 'Gagnon', 'Marc', 15, 1, 1);
INSERT INTO UsagerGroupeSpecialiste VALUES ('admin', 1);
UPDATE ParametresSysteme SET NomEntreprise = 'Clinique Meltetec';

INSERT INTO TypeRendezVous VALUES (1, 'Consultation', '80FF80', 30, 0, 1, 1, 1), (2, 'Suivi', '8080FF', 15, 0, 1, 2, 1),
	(3, 'Réunion', 'FFFF80', 60, 0, 0, 3, 1);

INSERT INTO Client (CodeDossier, Nom, Prenom, Sexe, DateNaissance, Adresse, Ville, CodePays, CodeProvince, CodePostal,
	TelephoneResidence, EstPaye, DateOuvertureDossier, CodeCommentaire, CodeClientAffiche)
VALUES (1, 'Bélanger', 'Émile', 'M', '1968-04-12 00:00:00', '12 rue des Érables', 'Québec', 'CA', 'QC', 'G1R2B5', '4185550101', 1, @lundi || ' 00:00:00', 0, '1'),
	(2, 'Côté', 'Sophie', 'F', '1985-09-30 00:00:00', '450 boul. Laurier', 'Québec', 'CA', 'QC', 'G1V2L1', '4185550102', 0, @lundi || ' 00:00:00', 0, '2'),
	(3, 'Lavoie', 'Luc', 'M', '1992-01-05 00:00:00', '8 rue Principale', 'Lévis', 'CA', 'QC', 'G6V4Z3', '4185550103', 0, @lundi || ' 00:00:00', 0, '3');

-- Disponibilités du lundi au vendredi de cette semaine et de la suivante ; heures au 2001-01-01.
INSERT INTO PlageHoraire
WITH RECURSIVE Jour(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM Jour WHERE n < 11),
	Plage(CodeSpecialiste, HeureDebut, HeureFin, CodeTypeRendezVous) AS (VALUES (1, '09:00', '12:00', 1), (1, '13:00', '16:00', 2), (2, '10:00', '16:00', 1))
SELECT datetime(@lundi, '+' || n || ' days'), CodeSpecialiste, '2001-01-01 ' || HeureDebut || ':00', '2001-01-01 ' || HeureFin || ':00', CodeTypeRendezVous
FROM Jour, Plage WHERE n % 7 < 5;

INSERT INTO RendezVous VALUES (1, datetime(@lundi, '+1 days', '+9 hours'), 1, 1, 0, 0, 'C', ''),
	(1, datetime(@lundi, '+2 days', '+13 hours', '+30 minutes'), 2, 2, 0, 0, 'NC', ''),
	(2, datetime(@lundi, '+10 hours', '+30 minutes'), 1, 3, 0, 0, 'C', ''),
	(2, datetime(@lundi, '+3 days', '+11 hours'), 1, 1, 0, 0, '', '');
