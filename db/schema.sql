-- The stored procedures that the library calls, written for PostgreSQL 15 and reached through the
-- SQL Server stand-in (stubs/SqlServer). Each procedure is a function `name(p jsonb)` that takes the
-- call's parameters as one JSON object (name without @ -> value), branches on p->>'Action' (or
-- 'QueryType'), opens one cursor per result set and raises for an action it doesn't know.
-- The same schema goes into both databases (2020 and 2021 sessions).
--
-- Table-valued parameters arrive as arrays of rows, each an array of its values in this column order:
--   TT_Student_Details (one row): Course_ID, College_Code, Student_Type, Roll_No,
--     Student_Name_English, Student_Name_Hindi, Father_Name_English, Father_Name_Hindi,
--     Mother_Name_English, Mother_Name_Hindi, DOB, Gender, Category, Sub_Category, Mobile_No,
--     Email, Photo, Signature
--   TT_PreQualification_Details: Exam_Name, Board_Name, Passing_Year, Obt_Marks, Max_Marks,
--     Percentage, Roll_No, Result_Status
--   TT_Subject_Paper_Details: Subject_Code, Paper_Code

create table state_master (state_id serial primary key, state_name text not null);
create table district_master (district_id serial primary key, district_name text not null, state_name text not null);
create table course_master (course_id serial primary key, course_code text not null, course_name text not null,
  course_type text not null, year_part text not null);
create table college_master (college_code text primary key, college_name text not null, district_id int,
  user_name text, password text);
create table college_course (college_code text, course_id int);
create table paper_master (paper_id serial primary key, course_id int not null, subject_code text, subject_name text,
  paper_code text not null, paper_name text, is_compulsory boolean not null default false);
create table site_user (username text primary key, password text not null, user_role text);
create table otp_log (mobile_no text, otp text, created_on timestamp default now());
create table degree_record (roll_no text, session text, student_name_english text, student_name_hindi text,
  course_name text, no_correction text, correction_remark text, modified_sname_english text,
  modified_sname_hindi text, primary key (roll_no, session));

create table registration (
  pk_registration_id serial primary key,
  form_no text generated always as ((100000 + pk_registration_id)::text) stored,
  form_reference_no text generated always as ('REF' || (100000 + pk_registration_id)) stored,
  form_type text, course_id int, college_code text, student_type text, roll_no text,
  student_name_english text, student_name_hindi text, father_name_english text, father_name_hindi text,
  mother_name_english text, mother_name_hindi text, dob text, gender text, category text, sub_category text,
  mobile_no text, email text, photo text, signature text, religion text, medium text, state text, district text,
  pincode text, houseno text, postoffice text, street text, enroll text, createdby text,
  comp_mark_1 text, comp_mark_2 text, comp_mark_3 text, ordnance_type text, exam_type text, last_rollno text,
  marksheet_i_prev text, marksheet_ii_final text, marksheet_iii_ex text, marksheet_iv_ex text,
  is_verified boolean not null default false, payment_status text not null default 'Unpaid',
  bank_reference_no text, payment_mode text, created_on timestamp default now());
create table prequalification (pk_prequalificationid serial primary key, fk_registration_id int, exam_name text,
  board_name text, passing_year text, obt_marks text, max_marks text, percentage text, roll_no text,
  result_status text, createdby text);
create table registration_paper (fk_registration_id int, paper_id int);
create table payment_transaction (pk_transaction_id serial primary key, gateway text, form_ref text,
  transaction_id text, amount text, status text, is_success boolean, details jsonb, created_on timestamp default now());
create table tr_path (pk_id serial primary key, path text, course text, created_on timestamp default now());
create table absent_ufm (pk_id serial primary key, college_code text, mcs_code text, subpaper text, roll_list text,
  tot_student text, exam_date text, shift text, status text, exam text, paper_name text, created_ip_details text);

-- A registration with its course, college and the paper codes it was saved with.
create view registration_view as
select r.*, c.course_code, c.course_name, c.course_type, c.year_part, cl.college_name,
  (select string_agg(pm.paper_code, ', ' order by pm.paper_code) from registration_paper rp
    join paper_master pm on pm.paper_id = rp.paper_id where rp.fk_registration_id = r.pk_registration_id) as papers
from registration r left join course_master c on c.course_id = r.course_id
left join college_master cl on cl.college_code = r.college_code;

-- True where the filter is not given (absent or empty) or matches.
create function given_match(filter text, value text) returns boolean language sql immutable as $$
  select nullif(filter, '') is null or filter = value $$;

-- Report helpers: the nominal roll and the paper-wise count of a college's students of some courses.
create function nominal_roll(vcode text, course_codes text[], types text[] default null)
returns table (roll_no text, form_no text, student_name_english text, father_name_english text,
  mother_name_english text, course_name text, college_name text, papers text, photo text, signature text)
language sql as $$
  select roll_no, form_no, student_name_english, father_name_english, mother_name_english, course_name,
    college_name, papers, photo, signature from registration_view
  where (vcode is null or college_code = vcode) and course_code = any(course_codes)
    and (types is null or student_type = any(types))
  order by roll_no, form_no $$;

create function paper_count(vcode text, course_codes text[], types text[] default null)
returns table (course_name text, paper_code text, paper_name text, total bigint)
language sql as $$
  select c.course_name, pm.paper_code, pm.paper_name, count(*) from registration r
  join course_master c on c.course_id = r.course_id
  join registration_paper rp on rp.fk_registration_id = r.pk_registration_id
  join paper_master pm on pm.paper_id = rp.paper_id
  where r.college_code = vcode and c.course_code = any(course_codes) and (types is null or r.student_type = any(types))
  group by c.course_name, pm.paper_code, pm.paper_name order by pm.paper_code $$;

create function semester_codes() returns text[] language sql stable as $$
  select array_agg(course_code) from course_master where year_part like 'Sem%' $$;

create function college_student_verification(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor; n int; vcode text := coalesce(p->>'vcode', p->>'Vcode');
begin
  case p->>'Action'
  when 'college_login' then
    open c for select college_code, college_name, user_name from college_master
      where college_code = p->>'College_Code' and user_name = p->>'User_Name' and password = p->>'Password';
  when 'getcollege_name' then
    open c for select college_code, college_name from college_master where college_code = p->>'College_Code';
  when 'get_unverified', 'get_verified' then
    open c for select pk_registration_id, form_no, form_reference_no, roll_no, student_name_english,
        father_name_english, course_id, course_name, student_type, is_verified from registration_view
      where college_code = p->>'College_Code' and is_verified = (p->>'Action' = 'get_verified')
        and given_match(p->>'Course_ID', course_id::text) and given_match(p->>'Student_Type', student_type)
      order by form_no;
  when 'verify' then
    update registration set is_verified = true where college_code = p->>'College_Code' and form_no = p->>'Form_No';
    open c for select form_no, student_name_english, is_verified from registration
      where college_code = p->>'College_Code' and form_no = p->>'Form_No';
  when 'change_password' then
    update college_master set password = p->>'New_Password'
      where college_code = p->>'College_Code' and password = p->>'Password';
    get diagnostics n = row_count;
    open c for select n as changed;
  when 'UG_RollList_Brararel1' then
    open c for select roll_no, form_no, student_name_english, father_name_english, course_name from registration_view
      where college_code = vcode and course_type = 'UG' order by roll_no, form_no;
  when 'Get_QP_Report_SEMESTER' then
    open c for select * from paper_count(vcode, semester_codes());
  when 'Get_QP_Report_SEMESTER_LLB2DUE' then
    open c for select * from paper_count(vcode, '{LLB2}', '{Due}');
  when 'LLB2Sem_SEATINGPLAN_Brararel' then
    open c for select row_number() over () as seat_no, roll_no, student_name_english
      from nominal_roll(vcode, '{LLB2}');
  when 'SEM_AttendSheet_Brararel' then
    open c for select * from nominal_roll(vcode, semester_codes());
  when 'Get_NR_Report_SUPP' then
    open c for select * from nominal_roll(vcode, (select array_agg(course_code) from course_master), '{Supplementary}');
  else raise exception 'Unknown action: %', p->>'Action';
  end case;
  return next c;
end $$;

create function sp_nr_report_llb6(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor;
begin
  if p->>'Action' is distinct from 'Get_NR_Report_LLB6' then raise exception 'Unknown action: %', p->>'Action'; end if;
  open c for select * from nominal_roll(p->>'vcode', '{LLB6}');
  return next c;
end $$;

create function sp_nr_report_dll(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor;
begin
  if p->>'Action' is distinct from 'Get_QP_Report_SEMESTER_DLL' then raise exception 'Unknown action: %', p->>'Action'; end if;
  open c for select * from paper_count(p->>'vcode', '{DLL}');
  return next c;
end $$;

create function sp_nr_report_llb_sem(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor;
begin
  if p->>'Action' is distinct from 'Get_QP_Report_SEMESTER_LLB' then raise exception 'Unknown action: %', p->>'Action'; end if;
  open c for select * from paper_count(p->>'vcode', '{LLB2,LLB6}');
  return next c;
end $$;

create function sp_nr_report_med4(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor;
begin
  if p->>'Action' is distinct from 'Get_NR_Report_MED4' then raise exception 'Unknown action: %', p->>'Action'; end if;
  open c for select * from nominal_roll(p->>'vcode', '{MED4}');
  return next c;
end $$;

create function sp_brararel(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor;
begin
  case p->>'Action'
  when 'LLB2Sem_AttendSheet_Brararel' then
    open c for select * from nominal_roll(null, '{LLB2}');
  when 'LLB2Sem_SEATINGPLAN_Brararel' then
    open c for select row_number() over () as seat_no, roll_no, student_name_english, college_name
      from nominal_roll(null, '{LLB2}');
  when 'LLB2Sem_RollList_Brararel' then
    open c for select roll_no, form_no, student_name_english, father_name_english, college_name
      from nominal_roll(null, '{LLB2}');
  when 'LLB2Sem_Admitcard_Brararel', 'BALLB_Admitcard_Brararel' then
    open c for select * from nominal_roll(null, case when p->>'Action' like 'LLB2%' then '{LLB2}' else '{BALLB}' end::text[])
      where form_no = p->>'Form_no';
  else raise exception 'Unknown action: %', p->>'Action';
  end case;
  return next c;
end $$;

create function del_abs_ufm(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor; id int;
begin
  case p->>'Action'
  when 'insert' then
    insert into absent_ufm (college_code, mcs_code, subpaper, roll_list, tot_student, exam_date, shift, status, exam,
      paper_name, created_ip_details)
    values (p->>'College_Code', p->>'mcs_code', p->>'subpaper', p->>'roll_list', p->>'Tot_Student', p->>'Exam_Date',
      p->>'Shift', p->>'Status', p->>'exam', p->>'paper_name', p->>'Created_IP_Details') returning pk_id into id;
    open c for select id as pk_id;
  when 'select' then
    open c for select * from absent_ufm where college_code = p->>'College_Code'
      and given_match(p->>'Exam_Date', exam_date) and given_match(p->>'Shift', shift) order by pk_id;
  when 'delete' then
    delete from absent_ufm where pk_id::text = p->>'pk_id';
    return;
  else raise exception 'Unknown action: %', p->>'Action';
  end case;
  return next c;
end $$;

-- The registration forms: the five procedures share their actions; form_type names the form.
create function registration_form(p jsonb, form_type text) returns setof refcursor language plpgsql as $$
declare c refcursor; s jsonb := p->'TT_Student_Details'->0; id int;
begin
  case p->>'Action'
  when 'get_state' then
    open c for select state_id, state_name from state_master order by state_name;
  when 'get_district' then
    open c for select district_id, district_name from district_master where state_name = p->>'State_Name'
      order by district_name;
  when 'get_course' then
    open c for select course_id, course_code, course_name, year_part from course_master
      where course_type = p->>'Course_Type' order by course_name;
  when 'get_college' then
    open c for select college_code, college_name from college_master cm
      where given_match(p->>'District_ID', district_id::text) and (nullif(p->>'Course_ID', '') is null
        or exists (select 1 from college_course cc where cc.college_code = cm.college_code
          and cc.course_id::text = p->>'Course_ID'))
      order by college_name;
  when 'get_subject' then
    open c for select subject_code, subject_name, paper_code, paper_name, is_compulsory from paper_master
      where course_id::text = p->>'Course_ID' order by subject_code, paper_code;
  when 'get_student' then
    open c for select * from registration_view where roll_no = p->>'Roll_No' order by pk_registration_id desc limit 1;
  when 'insert_student' then
    if s is null then raise exception 'TT_Student_Details holds no row'; end if;
    insert into registration (form_type, course_id, college_code, student_type, roll_no, student_name_english,
      student_name_hindi, father_name_english, father_name_hindi, mother_name_english, mother_name_hindi, dob, gender,
      category, sub_category, mobile_no, email, photo, signature, comp_mark_1, comp_mark_2, comp_mark_3, ordnance_type,
      exam_type, last_rollno, marksheet_i_prev, marksheet_ii_final, marksheet_iii_ex, marksheet_iv_ex)
    values (form_type, (s->>0)::int, s->>1, s->>2, s->>3, s->>4, s->>5, s->>6, s->>7, s->>8, s->>9, s->>10, s->>11,
      s->>12, s->>13, s->>14, s->>15, s->>16, s->>17, p->>'Comp_Mark_1', p->>'Comp_Mark_2', p->>'Comp_Mark_3',
      p->>'Ordnance_Type', p->>'Exam_Type', p->>'Last_RollNo', p->>'Marksheet_i_Prev', p->>'Marksheet_ii_Final',
      p->>'Marksheet_iii_ex', p->>'Marksheet_iv_ex')
    returning pk_registration_id into id;
    insert into prequalification (fk_registration_id, exam_name, board_name, passing_year, obt_marks, max_marks,
      percentage, roll_no, result_status)
    select id, q->>0, q->>1, q->>2, q->>3, q->>4, q->>5, q->>6, q->>7
    from jsonb_array_elements(coalesce(p->'TT_PreQualification_Details', '[]')) q;
    insert into registration_paper (fk_registration_id, paper_id)
    select id, pm.paper_id from jsonb_array_elements(coalesce(p->'TT_Subject_Paper_Details', '[]')) x
    join paper_master pm on pm.course_id = (s->>0)::int and pm.paper_code = x->>1;
    open c for select pk_registration_id, form_no, form_reference_no from registration where pk_registration_id = id;
  else raise exception 'Unknown action: %', p->>'Action';
  end case;
  return next c;
end $$;

create function proc_examination_registration(p jsonb) returns setof refcursor language sql as $$
  select registration_form(p, 'Registration') $$;
create function proc_examination_registration_form(p jsonb) returns setof refcursor language sql as $$
  select registration_form(p, 'Form') $$;
create function proc_examination_registration_fresh(p jsonb) returns setof refcursor language sql as $$
  select registration_form(p, 'Fresh') $$;
create function proc_examination_registration_senior(p jsonb) returns setof refcursor language sql as $$
  select registration_form(p, 'Senior') $$;
create function proc_exam_registration_pg_senior(p jsonb) returns setof refcursor language sql as $$
  select registration_form(p, 'PG_Senior') $$;

-- Payments: each is stored; a successful one marks the form that it names paid.
create function proc_transaction(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor; action text := coalesce(p->>'Action', p->>'QueryType'); ref text; ok boolean; id int;
begin
  case action
  when 'insert_Transaction_Emitra' then
    ref := p->>'REQUESTID'; ok := p->>'TRANSACTIONSTATUS' = 'SUCCESS';
    insert into payment_transaction (gateway, form_ref, transaction_id, amount, status, is_success, details)
    values ('Emitra', ref, p->>'TransactionID', p->>'Amount', p->>'TRANSACTIONSTATUS', ok, p) returning pk_transaction_id into id;
  when 'insert_Transaction_paymentgate' then
    ref := p->>'PRN'; ok := p->>'STATUS' = 'SUCCESS';
    insert into payment_transaction (gateway, form_ref, transaction_id, amount, status, is_success, details)
    values ('PaymentGate', ref, p->>'TRANSACTIONID', p->>'AMOUNT', p->>'STATUS', ok, p) returning pk_transaction_id into id;
  when 'Insert_Transaction_ICICI' then
    ref := p->>'ReferenceNo'; ok := p->>'ResponseCode' = 'E000';
    insert into payment_transaction (gateway, form_ref, transaction_id, amount, status, is_success, details)
    values ('ICICI', ref, p->>'UniqueRefNumber', p->>'TotalAmount', p->>'ResponseCode', ok, p) returning pk_transaction_id into id;
  else raise exception 'Unknown action: %', action;
  end case;
  if ok then
    update registration set payment_status = 'Paid' where ref in (form_no, form_reference_no);
  end if;
  open c for select pk_transaction_id, form_ref, status, is_success from payment_transaction where pk_transaction_id = id;
  return next c;
end $$;

create function proc_student_data(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor; q refcursor; s refcursor; id int;
begin
  case p->>'Action'
  when 'get_student_data' then
    open c for select * from registration_view order by pk_registration_id;
  when 'ViewDetailsByID', 'ViewDetailsByAPPID', 'ViewDetailsByAPPID_UG', 'ViewDetailsByAPPID_PG' then
    select pk_registration_id into id from registration_view
    where case p->>'Action' when 'ViewDetailsByID' then pk_registration_id::text = p->>'PK_Registration_ID'
      else form_no = p->>'Form_No' end
      and (p->>'Action' <> 'ViewDetailsByAPPID_UG' or course_type = 'UG')
      and (p->>'Action' <> 'ViewDetailsByAPPID_PG' or course_type = 'PG');
    open c for select * from registration_view where pk_registration_id = id;
    open q for select * from prequalification where fk_registration_id = id order by pk_prequalificationid;
    open s for select pm.* from registration_paper rp join paper_master pm on pm.paper_id = rp.paper_id
      where rp.fk_registration_id = id order by pm.paper_code;
    return next c; return next q; return next s;
    return;
  when 'CountCollegeStudentType' then
    open c for select college_code, college_name, student_type, count(*) as total from registration_view
      group by college_code, college_name, student_type order by college_code, student_type;
  when 'UpdateBankRefNo' then
    update registration set bank_reference_no = p->>'BankReferenceNo', payment_mode = p->>'MODE'
    where form_no = p->>'Form_No';
    open c for select form_no, bank_reference_no, payment_mode from registration where form_no = p->>'Form_No';
  when 'ReprintForm' then
    open c for select * from registration_view where form_reference_no = p->>'Form_Reference_No' and dob = p->>'dob';
  when 'searchbyform', 'Searchrefno' then
    open c for select * from registration_view where form_reference_no = p->>'Form_Reference_No';
  when 'Searchreferenceno' then
    open c for select form_reference_no, form_no, student_name_english from registration
      where student_name_english = p->>'Student_Name_English' and father_name_english = p->>'Father_Name_English'
        and mobile_no = p->>'Mobile_No' and dob = p->>'DOB' order by form_no;
  when 'CheckPaymentStatus' then
    open c for select form_no, form_reference_no, payment_status from registration
      where form_reference_no = p->>'Form_Reference_No';
    open q for select t.pk_transaction_id, t.gateway, t.transaction_id, t.amount, t.status, t.is_success, t.created_on
      from payment_transaction t join registration r on t.form_ref in (r.form_no, r.form_reference_no)
      where r.form_reference_no = p->>'Form_Reference_No' order by t.pk_transaction_id;
    return next c; return next q;
    return;
  when 'getotp2020' then
    open c for select mobile_no, otp, created_on from otp_log order by mobile_no;
  when 'getprovisionaldata', 'ViewProvisionalDetail' then
    open c for select * from registration_view where form_no = p->>'Form_No' and student_type = 'Provisional';
  when 'provisionalqualification', 'Select_Previous_Qual' then
    open c for select q.* from prequalification q join registration r on r.pk_registration_id = q.fk_registration_id
      where case p->>'Action' when 'Select_Previous_Qual' then r.form_reference_no = p->>'Form_Reference_No'
        else r.pk_registration_id::text = p->>'PK_Registration_ID' end
      order by q.pk_prequalificationid;
  when 'ViewAllProvisionalDetail' then
    open c for select * from registration_view where student_type = 'Provisional' order by pk_registration_id;
  when 'InsertTRPath' then
    insert into tr_path (path, course) values (p->>'path', p->>'course') returning pk_id into id;
    open c for select * from tr_path where pk_id = id;
  when 'get_state_district' then
    open c for select district_id, district_name from district_master where state_name = p->>'state'
      order by district_name;
  when 'UpdateDetails' then
    update registration set student_name_english = p->>'Student_Name_English', student_name_hindi = p->>'Student_Name_Hindi',
      father_name_english = p->>'Father_Name_English', father_name_hindi = p->>'Father_Name_Hindi',
      mother_name_english = p->>'Mother_Name_English', mother_name_hindi = p->>'Mother_Name_Hindi', dob = p->>'dob',
      gender = p->>'gender', category = p->>'category', sub_category = p->>'sub_category', mobile_no = p->>'Mobile_No',
      email = p->>'email', religion = p->>'religion', medium = p->>'medium', state = p->>'state',
      district = p->>'district', pincode = p->>'pincode', signature = p->>'signature', houseno = p->>'houseno',
      postoffice = p->>'postoffice', street = p->>'street', photo = p->>'photo', createdby = p->>'createdby',
      enroll = p->>'enroll'
    where form_no = p->>'Form_No';
    open c for select * from registration_view where form_no = p->>'Form_No';
  when 'Validate_Login' then
    open c for select username, user_role from site_user where username = p->>'Username' and password = p->>'Password';
  when 'Update_Qual_Data' then
    update prequalification set exam_name = p->>'Exam_Name', board_name = p->>'Board_Name',
      passing_year = p->>'PassingYear', obt_marks = p->>'ObtMarks', max_marks = p->>'MaxMarks',
      percentage = p->>'Percenatge', roll_no = p->>'rollno', result_status = p->>'Result_Status',
      createdby = p->>'createdby'
    where pk_prequalificationid::text = p->>'PK_PreQualificationID';
    open c for select * from prequalification where pk_prequalificationid::text = p->>'PK_PreQualificationID';
  else raise exception 'Unknown action: %', p->>'Action';
  end case;
  return next c;
end $$;

create function sp_degreecorrection(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor; sess text := case when p->>'Action' like '%2018_19' then '2018-19' else '2019-20' end;
  roll text := coalesce(p->>'Roll_No', p->>'ROLLNO');
begin
  case p->>'Action'
  when 'getdegreeCorrectionlogin', 'viewdegreedetail', 'getdegreeCorrlogin2018_19', 'viewdegdetail_2018_19' then
    null;
  when 'updatecorrection', 'updatecorrsession2018_19' then
    update degree_record set no_correction = p->>'NoCorrection', correction_remark = p->>'CorrectionRemark',
      modified_sname_english = p->>'ModifiedSNameEnglish', modified_sname_hindi = p->>'ModifiedSNameHindi'
    where roll_no = roll and session = sess;
  else raise exception 'Unknown action: %', p->>'Action';
  end case;
  open c for select * from degree_record where roll_no = roll and session = sess;
  return next c;
end $$;

create function sp_discrepancy(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor; action text := p->>'Action';
begin
  case action
  when 'bindYearPart' then
    open c for select distinct year_part from course_master order by year_part;
  when 'bindComYearPart' then
    open c for select distinct c.year_part from course_master c
      where exists (select 1 from paper_master pm where pm.course_id = c.course_id and pm.is_compulsory) order by 1;
  when 'bindPaperCount' then
    open c for select pm.paper_code, pm.paper_name, count(rp.paper_id) as total from course_master cm
      join paper_master pm on pm.course_id = cm.course_id
      left join registration_paper rp on rp.paper_id = pm.paper_id
      where cm.course_code = p->>'Exam' group by pm.paper_code, pm.paper_name order by pm.paper_code;
  when 'A', 'Bind_BSC_BED', 'Bind_BSC_BED_II', 'Bind_BSC_BED_III', 'BindCourseDescr_BA_III',
       'BA_HONS_POL_SCIENCE_PART_I', 'Bind_MSC_PREVIOUS_ZOOLOGY' then
    open c for select course_id, course_code, course_name from course_master
      where year_part = p->>'Year_Part' and (action = 'A' or course_code = case action
        when 'Bind_BSC_BED' then 'BSCBED1' when 'Bind_BSC_BED_II' then 'BSCBED2' when 'Bind_BSC_BED_III' then 'BSCBED3'
        when 'BindCourseDescr_BA_III' then 'BA3' when 'BA_HONS_POL_SCIENCE_PART_I' then 'BAHPS1' else 'MSCZOO1' end)
      order by course_name;
  when 'Bind_MSc_Previous_Zoology_Paper', 'Bind_Ug_Paper' then
    open c for select pm.paper_id, cm.course_name, pm.paper_code, pm.paper_name from paper_master pm
      join course_master cm on cm.course_id = pm.course_id
      where cm.year_part = p->>'Year_Part'
        and case action when 'Bind_Ug_Paper' then cm.course_type = 'UG' else cm.course_code = 'MSCZOO1' end
      order by pm.paper_code;
  when 'MainPaper_Discrepancy' then
    open c for select * from paper_registrations(p->>'Fk_Course_Id', false, false);
  else raise exception 'Unknown action: %', p->>'Action';
  end case;
  return next c;
end $$;

-- Per paper of a course (main or compulsory): how many registrations took it, of non-creamy-layer
-- students (Sub_Category NCL) only where asked.
create function paper_registrations(course text, compulsory boolean, ncl_only boolean)
returns table (paper_code text, paper_name text, total bigint) language sql as $$
  select pm.paper_code, pm.paper_name, count(r.pk_registration_id) from paper_master pm
  left join registration_paper rp on rp.paper_id = pm.paper_id
  left join registration r on r.pk_registration_id = rp.fk_registration_id and (not ncl_only or r.sub_category = 'NCL')
  where pm.course_id::text = course and pm.is_compulsory = compulsory
  group by pm.paper_code, pm.paper_name order by pm.paper_code $$;

create function sp_com_paperdiscrepancy(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor;
begin
  if p->>'Action' is distinct from 'ComPaper_Discrepancy' then raise exception 'Unknown action: %', p->>'Action'; end if;
  open c for select * from paper_registrations(p->>'Fk_Course_Id', true, false);
  return next c;
end $$;

create function sp_nc_compaper_discrepancy(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor;
begin
  open c for select * from paper_registrations(p->>'Fk_Course_Id', true, true);
  return next c;
end $$;

create function sp_freshfromdetail(p jsonb) returns setof refcursor language plpgsql as $$
declare c refcursor;
begin
  case p->>'Action'
  when 'bindYearPart' then
    open c for select distinct year_part from registration_view where form_type = 'Fresh' order by year_part;
  when 'bindfreshfordetail' then
    open c for select form_no, form_reference_no, student_name_english, course_name, student_type, payment_status
      from registration_view where form_type = 'Fresh' and year_part = p->>'Year_Part'
        and student_type = p->>'Student_Type' order by form_no;
  when 'binddetail' then
    open c for select * from registration_view where form_no = p->>'Form_No';
  else raise exception 'Unknown action: %', p->>'Action';
  end case;
  return next c;
end $$;
