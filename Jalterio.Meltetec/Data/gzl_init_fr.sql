-- gzl_init_fr : lignes d'une nouvelle base en français. Les lignes de code 0 tiennent lieu de
-- « aucun » (commentaire, client, groupe, spécialiste) ; l'usager unique est administrateur.

INSERT INTO Commentaire VALUES (0, '');
INSERT INTO Client (CodeDossier, CodePays, CodeCommentaire) VALUES (0, 'CA', 0);
INSERT INTO GroupeSpecialiste VALUES (0, '');
INSERT INTO Specialiste VALUES (0, NULL, NULL, 15, 0, 0);

INSERT INTO Pays VALUES ('CA', 'Canada', 'Province', '(###) ###-####', 'A#A #A#'),
	('US', 'États-Unis', 'État', '(###) ###-####', '#####');
INSERT INTO Province VALUES ('CA', 'AB', 'Alberta'), ('CA', 'BC', 'Colombie-Britannique'), ('CA', 'MB', 'Manitoba'),
	('CA', 'NB', 'Nouveau-Brunswick'), ('CA', 'NL', 'Terre-Neuve-et-Labrador'), ('CA', 'NS', 'Nouvelle-Écosse'),
	('CA', 'NT', 'Territoires du Nord-Ouest'), ('CA', 'NU', 'Nunavut'), ('CA', 'ON', 'Ontario'),
	('CA', 'PE', 'Île-du-Prince-Édouard'), ('CA', 'QC', 'Québec'), ('CA', 'SK', 'Saskatchewan'), ('CA', 'YT', 'Yukon'),
	('US', 'AL', 'Alabama'), ('US', 'AK', 'Alaska'), ('US', 'AZ', 'Arizona'), ('US', 'AR', 'Arkansas'),
	('US', 'CA', 'Californie'), ('US', 'NC', 'Caroline du Nord'), ('US', 'SC', 'Caroline du Sud'), ('US', 'CO', 'Colorado'),
	('US', 'CT', 'Connecticut'), ('US', 'ND', 'Dakota du Nord'), ('US', 'SD', 'Dakota du Sud'), ('US', 'DE', 'Delaware'),
	('US', 'DC', 'District de Columbia'), ('US', 'FL', 'Floride'), ('US', 'GA', 'Géorgie'), ('US', 'HI', 'Hawaï'),
	('US', 'ID', 'Idaho'), ('US', 'IL', 'Illinois'), ('US', 'IN', 'Indiana'), ('US', 'IA', 'Iowa'), ('US', 'KS', 'Kansas'),
	('US', 'KY', 'Kentucky'), ('US', 'LA', 'Louisiane'), ('US', 'ME', 'Maine'), ('US', 'MD', 'Maryland'),
	('US', 'MA', 'Massachusetts'), ('US', 'MI', 'Michigan'), ('US', 'MN', 'Minnesota'), ('US', 'MS', 'Mississippi'),
	('US', 'MO', 'Missouri'), ('US', 'MT', 'Montana'), ('US', 'NE', 'Nebraska'), ('US', 'NV', 'Nevada'),
	('US', 'NH', 'New Hampshire'), ('US', 'NJ', 'New Jersey'), ('US', 'NY', 'New York'), ('US', 'NM', 'Nouveau-Mexique'),
	('US', 'OH', 'Ohio'), ('US', 'OK', 'Oklahoma'), ('US', 'OR', 'Oregon'), ('US', 'PA', 'Pennsylvanie'),
	('US', 'RI', 'Rhode Island'), ('US', 'TN', 'Tennessee'), ('US', 'TX', 'Texas'), ('US', 'UT', 'Utah'),
	('US', 'VT', 'Vermont'), ('US', 'VA', 'Virginie'), ('US', 'WV', 'Virginie-Occidentale'), ('US', 'WA', 'Washington'),
	('US', 'WI', 'Wisconsin'), ('US', 'WY', 'Wyoming');

INSERT INTO Couleur VALUES ('FF8080', 'Rouge'), ('FFC080', 'Orange'), ('FFFF80', 'Jaune'), ('80FF80', 'Vert'),
	('80FFFF', 'Turquoise'), ('8080FF', 'Bleu'), ('FF80FF', 'Rose'), ('C0C0C0', 'Gris');

INSERT INTO GroupeUsager VALUES (1, 'Administrateur', 'Accès à toutes les fonctions'),
	(2, 'Utilisateur', 'Prise de rendez-vous');
INSERT INTO Interface VALUES (1, 'SetParameters', 'Options'), (2, 'SetUsers', 'Gestion des usagers'),
	(3, 'SetSpecialists', 'Gestion des spécialistes'), (4, 'SetAppointmentType', 'Types de rendez-vous'),
	(5, 'SetWeek', 'Disponibilités'), (6, 'QuestionBuilder', 'Profil client');
INSERT INTO GroupeUsagerInterface VALUES (1, 1), (1, 2), (1, 3), (1, 4), (1, 5), (1, 6), (2, 5);

INSERT INTO Usager VALUES ('admin', 1, 0, 'Administrateur', 'Meltetec', 'admin');
INSERT INTO ParametresSysteme VALUES ('', 1, 0);
INSERT INTO ParametresUsager VALUES ('admin', '418', 'CA', 'QC', 500, 500, 1, 1);
