-- Sample rows standing in for the export that the desktop collection program writes into pocket.db.
insert into t_collection (idx, collection) values (1, 'DVD'), (2, 'Blu-ray');
insert into t_categorie (idx, categorie) values (1, 'Comédie'), (2, 'Drame'), (3, 'Policier');
insert into t_film (idx, nom, ref, obs, public, tmp_categorie, duree, annee, pays, realisateur, producteur, editeur, acteurs, idcollection) values
	(1, 'La Grande Vadrouille', 'DVD001', 'Deux Français aident des aviateurs anglais.', 'Tous publics', 'Comédie', 132, 1966, 'France', 'Gérard Oury', 'Robert Dorfmann', 'Studio Canal', 'Bourvil, Louis de Funès', 1),
	(2, 'Le Salaire de la peur', 'DVD002', 'Quatre hommes conduisent de la nitroglycérine.', 'Adultes', 'Drame', 153, 1953, 'France', 'Henri-Georges Clouzot', 'Raymond Borderie', 'Gaumont', 'Yves Montand, Charles Vanel', 1),
	(3, 'L''Armée des ombres', 'BR001', 'La Résistance à Lyon.', 'Adultes', 'Drame', 145, 1969, 'France', 'Jean-Pierre Melville', 'Jacques Dorfmann', 'Studio Canal', 'Lino Ventura, Simone Signoret', 2),
	(4, 'Le Cercle rouge', 'BR002', 'Un casse place Vendôme.', 'Adultes', 'Policier', 140, 1970, 'France', 'Jean-Pierre Melville', 'Robert Dorfmann', 'Studio Canal', 'Alain Delon, Bourvil', 2),
	(5, 'Les Tontons flingueurs', 'DVD003', 'Un truand hérite d''une affaire.', 'Tous publics', 'Comédie', 105, 1963, 'France', 'Georges Lautner', 'Alain Poiré', 'Gaumont', 'Lino Ventura, Bernard Blier', 1);
insert into t_filmcategorie (idfilm, idcategorie) values (1, 1), (2, 2), (2, 3), (3, 2), (4, 3), (4, 2), (5, 1), (5, 3);
insert into t_image (idfilm, image) values (2, 'iVBORw0KGgoAAAANSUhEUgAAABAAAAAMCAMAAABcOc2zAAAABlBMVEXMMzMzZsxACutqAAAAEklEQVQI12NgIA8wQgFtBUgDABPsADFgq+HcAAAAAElFTkSuQmCC');
