-- The PRM database's seed data: the first admin account and the lookup lists that the forms offer.
-- The admin's password is admin123, stored as PRMDataService.hashPassword stores a password: "salt:hash", PBKDF2 (HMAC-SHA256, 10000 rounds) in base64.
INSERT INTO dbo.docgeninfo ("username", "password", "firstName", "lastName", "category") VALUES ('admin', '2289L+pw1cPF3D4iqbckFg==:de/FYw4H09aEFpag5bOoO6bEbRgpKSjUOjyoSu/Fmew=', 'Clinic', 'Admin', 'Admin');

INSERT INTO dbo.viewdisease ("diseaseName") VALUES
    ('Rheumatoid Arthritis'), ('Ankylosing Spondylitis'), ('Psoriatic Arthritis'), ('Systemic Lupus Erythematosus'), ('Gout'), ('Osteoarthritis');

INSERT INTO dbo.viewros ("rosName", "Flag") VALUES
    ('Fever', 'YES'), ('Weight Loss', 'YES'), ('Morning Stiffness', 'YES'), ('Skin Rash', 'YES'), ('Dry Eyes', 'YES'), ('Oral Ulcers', 'YES');

INSERT INTO dbo.viewpmh ("pmhName", "Flag") VALUES
    ('Diabetes', 'YES'), ('Hypertension', 'YES'), ('Tuberculosis', 'YES'), ('Asthma', 'YES');

INSERT INTO dbo.viewvisitmed ("medName", "Flag") VALUES
    ('Methotrexate', 'YES'), ('Hydroxychloroquine', 'YES'), ('Sulfasalazine', 'YES'), ('Prednisolone', 'YES');

INSERT INTO dbo.viewhistorymed ("medName", "Flag") VALUES
    ('NSAIDs', 'YES'), ('Steroids', 'YES'), ('Leflunomide', 'YES');

INSERT INTO dbo.viewcommonmed ("medName", "Flag") VALUES
    ('Folic Acid', 'YES'), ('Calcium', 'YES'), ('Vitamin D', 'YES');

INSERT INTO dbo.viewvisitlab ("labName", "labType", "Flag") VALUES
    ('ESR', 'Blood', 'YES'), ('CRP', 'Blood', 'YES'), ('Hb', 'Blood', 'YES');

INSERT INTO dbo.viewhistorylab ("labName", "labType", "Flag") VALUES
    ('RA Factor', 'Serology', 'YES'), ('Anti-CCP', 'Serology', 'YES'), ('HLA-B27', 'Genetic', 'YES');

INSERT INTO dbo.viewcommonlab ("labName", "labType", "Flag") VALUES
    ('ANA', 'Serology', 'YES'), ('Uric Acid', 'Blood', 'YES'), ('Creatinine', 'Blood', 'YES');
