-- pocket.db as Main_Frm reads it. The 'version' value must equal the assembly version (PocketMc.csproj).
create table t_param (param text primary key, value text);
insert into t_param (param, value) values ('version', '1.0.0.0');
create table t_collection (idx integer primary key, collection text);
create table t_categorie (idx integer primary key, categorie text);
create table t_film (idx integer primary key, nom text, ref text, obs text, public text, tmp_categorie text,
	duree integer, annee integer, pays text, realisateur text, producteur text, editeur text, acteurs text,
	idcollection integer);
create table t_filmcategorie (idfilm integer, idcategorie integer);
-- image: a picture as base64 text
create table t_image (idfilm integer primary key, image text);
