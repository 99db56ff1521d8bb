-- The fewest master rows that the data layer reads and never writes; the same seed goes into both databases.
insert into state_master (state_name) values ('Rajasthan'), ('Madhya Pradesh');
insert into district_master (district_name, state_name) values
  ('Jaipur', 'Rajasthan'), ('Ajmer', 'Rajasthan'), ('Bhopal', 'Madhya Pradesh');

insert into course_master (course_code, course_name, course_type, year_part) values
  ('BA1', 'B.A. Part I', 'UG', 'Part I'),                               -- 1
  ('BA3', 'B.A. Part III', 'UG', 'Part III'),                           -- 2
  ('BAHPS1', 'B.A. (Hons.) Political Science Part I', 'UG', 'Part I'),  -- 3
  ('BSCBED1', 'B.Sc. B.Ed. Part I', 'UG', 'Part I'),                    -- 4
  ('BSCBED2', 'B.Sc. B.Ed. Part II', 'UG', 'Part II'),                  -- 5
  ('BSCBED3', 'B.Sc. B.Ed. Part III', 'UG', 'Part III'),                -- 6
  ('MSCZOO1', 'M.Sc. Previous Zoology', 'PG', 'Previous'),              -- 7
  ('LLB2', 'LL.B. Sem II', 'UG', 'Sem II'),                             -- 8
  ('LLB6', 'LL.B. Sem VI', 'UG', 'Sem VI'),                             -- 9
  ('BALLB', 'B.A. LL.B. Sem II', 'UG', 'Sem II'),                       -- 10
  ('DLL', 'D.L.L. Sem I', 'PG', 'Sem I'),                               -- 11
  ('MED4', 'M.Ed. Sem IV', 'PG', 'Sem IV');                             -- 12

insert into college_master (college_code, college_name, district_id, user_name, password) values
  ('C001', 'Government College Jaipur', 1, 'c001admin', 'pass@001'),
  ('C002', 'Law College Ajmer', 2, 'c002admin', 'pass@002');
insert into college_course (college_code, course_id) values
  ('C001', 1), ('C001', 2), ('C001', 3), ('C001', 4), ('C001', 5), ('C001', 6), ('C001', 7), ('C001', 12),
  ('C002', 8), ('C002', 9), ('C002', 10), ('C002', 11);

insert into paper_master (course_id, subject_code, subject_name, paper_code, paper_name, is_compulsory) values
  (1, 'HIS', 'History', 'BA1-HIS-1', 'Ancient India', false),
  (1, 'POL', 'Political Science', 'BA1-POL-1', 'Political Theory', false),
  (1, 'ENV', 'Environmental Studies', 'BA1-ENV', 'Environmental Studies', true),
  (2, 'HIS', 'History', 'BA3-HIS-1', 'Modern World', false),
  (3, 'POL', 'Political Science', 'BAHPS1-1', 'Indian Constitution', false),
  (4, 'BOT', 'Botany', 'BSCBED1-BOT', 'Plant Diversity', false),
  (5, 'ZOO', 'Zoology', 'BSCBED2-ZOO', 'Animal Physiology', false),
  (6, 'EDU', 'Education', 'BSCBED3-EDU', 'Teaching Practice', false),
  (7, 'ZOO', 'Zoology', 'MSCZOO1-1', 'Non-chordata', false),
  (8, 'LAW', 'Law', 'LLB2-CON', 'Constitutional Law', false),
  (8, 'LAW', 'Law', 'LLB2-CRI', 'Criminal Law', false),
  (9, 'LAW', 'Law', 'LLB6-EVI', 'Law of Evidence', false),
  (10, 'LAW', 'Law', 'BALLB-CON', 'Constitutional Law', false),
  (11, 'LAB', 'Labour Law', 'DLL-IND', 'Industrial Relations', false),
  (12, 'EDU', 'Education', 'MED4-RES', 'Research Methods', false);

insert into site_user (username, password, user_role) values ('admin', 'admin@123', 'Admin');
insert into otp_log (mobile_no, otp) values ('9829000001', '482913'), ('9829000002', '120455');
insert into degree_record (roll_no, session, student_name_english, student_name_hindi, course_name) values
  ('190001', '2019-20', 'Ravi Kumar', 'रवि कुमार', 'B.A.'),
  ('180001', '2018-19', 'Sunita Sharma', 'सुनीता शर्मा', 'B.Sc.');
