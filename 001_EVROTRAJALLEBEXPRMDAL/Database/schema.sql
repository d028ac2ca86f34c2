-- The PRM database's schema for PostgreSQL: one table for each entity of MyDBContext, named as its [Table] attribute names it.
CREATE SCHEMA IF NOT EXISTS dbo;

CREATE TABLE dbo."DocGenInfo" (
    "username" text PRIMARY KEY,
    "password" text,
    "firstName" text,
    "lastName" text,
    "category" text
);

CREATE TABLE dbo."DocDesiInfo" (
    "id" serial PRIMARY KEY,
    "userName" text,
    "designation" text
);

CREATE TABLE dbo."DocQuaInfo" (
    "Id" serial PRIMARY KEY,
    "userName" text,
    "qualification" text
);

CREATE TABLE dbo."DocPatTrack" (
    "id" serial PRIMARY KEY,
    "userName" text,
    "patientId" text
);

CREATE TABLE dbo."PatDiseaseInfo" (
    "Id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "disease" text
);

CREATE TABLE dbo."PatGeneralHistory" (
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

CREATE TABLE dbo."PatGenInfo" (
    "patientId" text PRIMARY KEY,
    "firstName" text,
    "lastName" text,
    "gender" text,
    "phoneNumber" text,
    "city" text
);

CREATE TABLE dbo."patJointInfo" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "tjc" integer,
    "sjc" integer,
    "uac" integer,
    "ega" integer,
    "das28" double precision
);

CREATE TABLE dbo."PatLabInfo" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "labName" text,
    "labData" text,
    "labResult" text
);

CREATE TABLE dbo."PatMedicineInfo" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "medName" text,
    "medDose" text,
    "medType" text
);

CREATE TABLE dbo."PatPMH_Info" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "pmh" text
);

CREATE TABLE dbo."PatRosInfo" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "ros" text
);

CREATE TABLE dbo."PatUniqueHistory" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "cc" text,
    "ph" text,
    "fh" text
);

CREATE TABLE dbo."PatVisitHistory" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "problemList" text
);

CREATE TABLE dbo."TestAsdas" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "spinalPain" integer,
    "stiff" integer,
    "pheripheralArthritis" integer
);

CREATE TABLE dbo."TestDapsa" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "pja" integer,
    "pp" integer
);

CREATE TABLE dbo."TestSdai" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "crp" integer
);

CREATE TABLE dbo."TestSle" (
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

CREATE TABLE dbo."testBasdai" (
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

CREATE TABLE dbo."ViewCommonLab" (
    "id" serial PRIMARY KEY,
    "labName" text,
    "labType" text,
    "Flag" text
);

CREATE TABLE dbo."ViewHistoryLab" (
    "id" serial PRIMARY KEY,
    "labName" text,
    "labType" text,
    "Flag" text
);

CREATE TABLE dbo."ViewVisitLab" (
    "id" serial PRIMARY KEY,
    "labName" text,
    "labType" text,
    "Flag" text
);

CREATE TABLE dbo."ViewCommonMed" (
    "id" serial PRIMARY KEY,
    "medName" text,
    "Flag" text
);

CREATE TABLE dbo."ViewHistoryMed" (
    "id" serial PRIMARY KEY,
    "medName" text,
    "Flag" text
);

CREATE TABLE dbo."ViewVisitMed" (
    "id" serial PRIMARY KEY,
    "medName" text,
    "Flag" text
);

CREATE TABLE dbo."ViewPMH" (
    "id" serial PRIMARY KEY,
    "pmhName" text,
    "Flag" text
);

CREATE TABLE dbo."ViewRos" (
    "id" serial PRIMARY KEY,
    "rosName" text,
    "Flag" text
);

CREATE TABLE dbo."viewDisease" (
    "id" serial PRIMARY KEY,
    "diseaseName" text
);

CREATE TABLE dbo."Prescription" (
    "id" serial PRIMARY KEY,
    "patientId" text,
    "visitDate" timestamp,
    "details" text
);
