-- The PRM database's schema for PostgreSQL: one table for each entity of MyDBContext, named as its [Table] attribute names it
-- (in lower case, so that plain SQL such as PRMDataService.removeAllRecord reaches it unquoted).
CREATE SCHEMA IF NOT EXISTS dbo;

CREATE TABLE dbo.docgeninfo (
    "username" text PRIMARY KEY,
    "password" text,
    "firstName" text,
    "lastName" text,
    "category" text
);

CREATE TABLE dbo.docdesiinfo (
    "id" serial PRIMARY KEY,
    "userName" text,
    "designation" text
);

CREATE TABLE dbo.docquainfo (
    "Id" serial PRIMARY KEY,
    "userName" text,
    "qualification" text
);

CREATE TABLE dbo.docpattrack (
    "id" serial PRIMARY KEY,
    "userName" text,
    "patientId" text
);

CREATE TABLE dbo.patdiseaseinfo (
    "Id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "disease" text
);

CREATE TABLE dbo.patgeneralhistory (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "systolicBp" integer,
    "diastolicBp" integer,
    "weight" text,
    "treatmentPlan" text,
    "systemic" text,
    "general" text,
    "age" integer
);

CREATE TABLE dbo.patgeninfo (
    "patientId" text PRIMARY KEY,
    "firstName" text,
    "lastName" text,
    "gender" text,
    "phoneNumber" text,
    "city" text
);

CREATE TABLE dbo.patjointinfo (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "tjc" integer,
    "sjc" integer,
    "uac" integer,
    "ega" integer,
    "das28" double precision
);

CREATE TABLE dbo.patlabinfo (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "labName" text,
    "labData" text,
    "labResult" text
);

CREATE TABLE dbo.patmedicineinfo (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "medName" text,
    "medDose" text,
    "medType" text
);

CREATE TABLE dbo.patpmh_info (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "pmh" text
);

CREATE TABLE dbo.patrosinfo (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "ros" text
);

CREATE TABLE dbo.patuniquehistory (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "cc" text,
    "ph" text,
    "fh" text
);

CREATE TABLE dbo.patvisithistory (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "problemList" text
);

CREATE TABLE dbo.testasdas (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "spinalPain" integer,
    "stiff" integer,
    "pheripheralArthritis" integer
);

CREATE TABLE dbo.testdapsa (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "pja" integer,
    "pp" integer
);

CREATE TABLE dbo.testsdai (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "crp" integer
);

CREATE TABLE dbo.testsle (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "Urinary" text,
    "HemetUria" text,
    "ProteinUria" text,
    "PYUrea" text,
    "Seizure" text,
    "PhyChosis" text,
    "OrganicBrainSyndrome" text,
    "VisualDisturbance" text,
    "ClinicalNerveDisorder" text,
    "LupusHeadache" text,
    "CVA" text,
    "Vasculitis" text,
    "Arthiritis" text,
    "Myositis" text,
    "NewRash" text,
    "Alopia" text,
    "Pericarditis" text,
    "Lowc3_c4" text,
    "IncreasedDNABinding" text,
    "Fever" text,
    "ThrombOcytopanic" text,
    "Leuhpenia" text
);

CREATE TABLE dbo.testbasdai (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "fatigue" double precision,
    "spinalpain" double precision,
    "peripheralarthritis" double precision,
    "enthesitis" double precision,
    "intensityOfMorningStiffness" double precision,
    "durationOfMorningStiffness" double precision
);

CREATE TABLE dbo.viewcommonlab (
    "id" serial PRIMARY KEY,
    "labName" text,
    "labType" text,
    "Flag" text
);

CREATE TABLE dbo.viewhistorylab (
    "id" serial PRIMARY KEY,
    "labName" text,
    "labType" text,
    "Flag" text
);

CREATE TABLE dbo.viewvisitlab (
    "id" serial PRIMARY KEY,
    "labName" text,
    "labType" text,
    "Flag" text
);

CREATE TABLE dbo.viewcommonmed (
    "id" serial PRIMARY KEY,
    "medName" text,
    "Flag" text
);

CREATE TABLE dbo.viewhistorymed (
    "id" serial PRIMARY KEY,
    "medName" text,
    "Flag" text
);

CREATE TABLE dbo.viewvisitmed (
    "id" serial PRIMARY KEY,
    "medName" text,
    "Flag" text
);

CREATE TABLE dbo.viewpmh (
    "id" serial PRIMARY KEY,
    "pmhName" text,
    "Flag" text
);

CREATE TABLE dbo.viewros (
    "id" serial PRIMARY KEY,
    "rosName" text,
    "Flag" text
);

CREATE TABLE dbo.viewdisease (
    "id" serial PRIMARY KEY,
    "diseaseName" text
);

CREATE TABLE dbo.prescription (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "details" text
);
