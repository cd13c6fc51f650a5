CREATE TABLE agresor (id_agresor INTEGER PRIMARY KEY, sexo TEXT, agresor_familiar BIT, identidad_conocida BIT, edad_calculada INT, vinculo_sylador TEXT, descripcion TEXT);
CREATE TABLE victima (id_victima INTEGER PRIMARY KEY, sexo TEXT);
CREATE TABLE atencion_integral (id_atencion_integral INTEGER PRIMARY KEY, nombre TEXT);
CREATE TABLE consentimiento_inf (id_consentimiento INTEGER PRIMARY KEY);
CREATE TABLE hecho (id_hecho INTEGER PRIMARY KEY, id_victima INT, id_agresor INT, fecha_notificacion DATETIME, fecha_ocurrencia DATETIME, tipo_violencia TEXT, escenario TEXT, descripcion TEXT, consumo_de TEXT, anamnesis TEXT, desicion_admin TEXT, mecanismo_agresion TEXT, consentimiento_inf BIT, id_consentimiento_inf INT, atencion_integral INT);
INSERT INTO victima (sexo) VALUES ('F'), ('M');
INSERT INTO consentimiento_inf DEFAULT VALUES;
INSERT INTO atencion_integral (nombre) VALUES ('salud'), ('proteccion');
